/*
 * One open if block on the interpreter's stack: its outer execute flag, the selected branch's
 * condition, and its if command's index.
 */
namespace CytaVik.Scripting
{
    public class IfState
    {
        private IfState() { }

        public IfState(bool isExecute, bool isCondition, int iPtr)
        {
            IsExecute = isExecute;
            IsCondition = isCondition;
            this.iPtr = iPtr;
        }

        public bool IsExecute { get; set; }

        public bool IsCondition { get; set; }

        public int iPtr { get; set; }
    }
}
