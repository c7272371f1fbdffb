using Cyvatix.BusinessLogic;
using Gtk;

namespace Cyvatix.Activities.Ingredients
{
    /// <summary>
    /// Adapter class to bind the nutrient view model to a Gtk.TreeNode in the tree view
    /// </summary>
    [TreeNode(ListOnly=true)]
    public class NutrientAdapter : TreeNode
    {
        /// <summary>
        /// The nutrient upon which this adapter wraps
        /// </summary>
        public Nutrient Nutrient
        {
            get;
            private set;
        }

        /// <summary>
        /// Held apart from the Nutrient so the shown value can change without touching the wrapped
        /// nutrient itself.
        /// </summary>
        private double nutrientValue;

        /// <summary>
        /// Creates a new adapter for the given nutrient
        /// </summary>
        /// <param name="nutrient">The nutrient upon which the Gtk.TreeNode is based</param>
        /// <param name="nutrientValue">The value of the nutrient</param>
        public NutrientAdapter(Nutrient nutrient, double nutrientValue)
        {
            // Name and Unit read through this reference on every render, so the nutrient must be
            // non-null for the adapter's lifetime.
            this.Nutrient = nutrient;
            this.nutrientValue = nutrientValue;
        }

        /// <summary>
        /// Gets the name
        /// </summary>
        [TreeNodeValue(Column=0)]
        public string Name
        {
            get
            {
                return this.Nutrient.Description;
            }
        }

        /// <summary>
        /// Gets or sets the nutrient value
        /// </summary>
        [TreeNodeValue(Column=1)]
        public double Value
        {
            get
            {
                return this.nutrientValue;
            }
            set
            {
                // Only this adapter's copy changes; the wrapped Nutrient is left as it was.
                this.nutrientValue = value;
            }
        }

        /// <summary>
        /// Gets the unit
        /// </summary>
        [TreeNodeValue(Column=2)]
        public string Unit
        {
            get
            {
                return this.Nutrient.Unit;
            }
        }
    }
}
