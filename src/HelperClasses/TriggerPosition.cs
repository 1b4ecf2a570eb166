/*
 * Holds a trigger's name, fixed at construction, together with settable row indexes into the
 * object file's line array and a HasVar flag.
 */
namespace selsanex.NavObjectEditorLibrary.HelperClasses
{
    // helperclass for a position of a trigger object
    // the Index*-Elements represents the indexposition in the stringarray (filerows)
    public class TriggerPosition
    {

        public int IndexTrigger { get; set; }
        public int IndexBegin { get; set; }
        public int IndexVar { get; set; }
        public bool HasVar { get; set; }

        public string Triggername { get; private set; }


        public TriggerPosition(string triggename)
        {
            Triggername = triggename;
        }
    }
}
