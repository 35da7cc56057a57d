/*
 * Builds one fixed tutorial melody when the repository is created, from four Do notes that differ
 * only in their second constructor argument, 0 through 3.
 */
using System.Collections.Generic;

namespace AssemblyCSharp
{
    public class MelodyRepo
    {
        /// <summary>
        /// Set by createTutorial1, which the constructor calls, so it is filled once construction
        /// ends.
        /// </summary>
        public Melody tutorial1;

        public MelodyRepo()
        {
            createTutorial1();
        }

        public void createTutorial1()
        {
            Note note1 = new Note(Notes.Do, 0, 0, 8);
            Note note2 = new Note(Notes.Do, 1, 0, 8);
            Note note3 = new Note(Notes.Do, 2, 0, 8);
            Note note4 = new Note(Notes.Do, 3, 0, 8);
            // Insertion order here becomes the order of the melody's measures.
            List<Note> notes = new List<Note>();
            notes.Add(note1);
            notes.Add(note2);
            notes.Add(note3);
            notes.Add(note4);

            // a Melody holds measures: one per note
            tutorial1 = new Melody(notes.ConvertAll(note => new Measure { note = note.NoteOfNotes }));
           
        }
    }
}
