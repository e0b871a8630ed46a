// Stand-in for the CharacterSelector_2D_Crossy asset's script: src uses it only as a field's type.
public class CharacterSelector_2D_Crossy : UnityEngine.MonoBehaviour {
}
