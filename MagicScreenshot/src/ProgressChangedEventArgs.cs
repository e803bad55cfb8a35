/*
 * Carries a progress percentage as event data, set once in the constructor and exposed read-only.
 */
using System;

namespace Magic_Screenshot
{
    public class ProgressChangedEventArgs : EventArgs
    {
        public int PercentComplete { get { return this.percentComplete; } }
        int percentComplete = 0;
        public ProgressChangedEventArgs(int value)
        {
            // No range check is made, so the value is returned exactly as given.
            this.percentComplete = value;
        }
    }
}
