/*
 * Ordered list of Action objects with an Active flag stored beside it, which the collection itself
 * never reads.
 */
using System;
using System.Collections.ObjectModel;

namespace RALRATRO.Core
{
    [Serializable]
    public class ActionCollection : Collection<Action>
    {
        private bool active = true;

        public ActionCollection()
        {
        }

        public bool Active
        {
            get { return active; }
            set { active = value; }
        }
    }
}
