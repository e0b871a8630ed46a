using UnityEngine;

/**
 * a middle block of the tower and its resident
 */
public class baseBlockClass : MonoBehaviour {

    //1 to 3, the piece of the theme it shows
    public int blockType;
    //its index in the tower
    public int blockID;
    public bool hasCharacter;
    public int characterWindowChoice;
    public int typeofBase;
    //the child that shows the resident
    public SpriteRenderer character;

    public void setCharacterSelect (int i) {
        character.sprite = Resources.Load<Sprite> ("Characters/character" + i);
    }
}
