using UnityEngine;
using System.Collections;
using System.IO;
using UnityEngine.UI;

// To use this script, attach it to any object in the scene.  Any object that
// is guaranteed to be always loaded and active.
public class profanityFilter : MonoBehaviour {
  public TextAsset bannedWords;
    bool checkword;
	public InputField inputfield;
	string filePath;

    ArrayList wordsToRemove = new ArrayList { };

    /// <summary>
    /// The list is empty until Start runs, so earlier checks return false.
    /// </summary>
    void Start () {
        addBadWords ();
    }

    bool addBadWords () {
        try {
            string line;
            // The asset is read as text with one banned word per line.
            StreamReader theReader = new StreamReader (new MemoryStream (bannedWords.bytes));

            using (theReader) {
                do {
                    line = theReader.ReadLine ();

                    // ReadLine returns null at the end of the text, which also ends the loop. A blank
                    // line is no word: every name would hold it.
                    if (!string.IsNullOrWhiteSpace (line)) {
                        wordsToRemove.Add (line);
                    }

                }
                while (line != null);

                theReader.Close ();
                return true;
            }
        } catch (FileNotFoundException) {
            return false;
        }
    }

public bool checkwords() {
        foreach (string word in wordsToRemove) {
            // Both sides are upper-cased, so the match ignores case. It is a substring match, so a
            // word hidden inside a longer one also counts.
            if (inputfield.text.ToUpper().Contains(word.ToUpper())) {
                return true;            
            }
        }

        return false;
    }

    // Update is called once per frame
    void Update () {

    }
}
