/*
 * Wraps a SportsActivity as a list-only Gtk# TreeNode. Column 0 is its Name and column 1 its METS
 * value, both read from the wrapped activity whenever they are requested. The private setter keeps
 * the wrapped activity fixed after construction.
 */
using Cyvatix.BusinessLogic;
using Gtk;

namespace Cyvatix.Activities.RegisterExercise
{
    [TreeNode(ListOnly = true)]
    public class SportsAdapter : TreeNode
    {
        private SportsActivity sports;

        public SportsAdapter (SportsActivity sports)
        {
            SportsActivity = sports;
        }

        [TreeNodeValue (Column = 0)]
        public string Name {
            get { return SportsActivity.Name; }
        }

        [TreeNodeValue (Column = 1)]
        public double METs {
            get { return SportsActivity.METS; }
        }

        public SportsActivity SportsActivity {
            get { return sports; }
            private set { sports = value; }
        }
    }
}
