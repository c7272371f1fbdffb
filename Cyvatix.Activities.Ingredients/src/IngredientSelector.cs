/*
 * Dialog that lets the user pick one ingredient and, optionally, a gram quantity. All constructors
 * chain to the two-argument one, which builds the widgets, sets the quantity to 100, shows the
 * quantity row only on request, applies any preselection and keeps OK enabled only while something
 * is selected.
 */
using System;
using Gtk;

using Cyvatix.BusinessLogic;

namespace Cyvatix.Activities.Ingredients
{
    public partial class IngredientSelector : Gtk.Dialog
    {
        /// <summary>
        /// Read live from the embedded activity, so it reflects the current choice whenever it is
        /// queried.
        /// </summary>
        public Ingredient SelectedIngredient { get { return ingredientsActivity.SelectedIngredient; } }
        public double Quantity { 
            get { 
                return sbQuantity.Value; 
            } 
            set { 
                sbQuantity.Value = value; 
            } 
        }
        public IngredientSelector() : this(null,false) {}
        public IngredientSelector(Ingredient defaultSelection) : this(defaultSelection,false) {}
        public IngredientSelector(bool showQuantity) : this(null,showQuantity) {}
        public IngredientSelector(Ingredient defaultSelection, bool showQuantity)
        {
            this.Build();
            this.Title = "Select ingredient";
            this.sbQuantity.Value = 100;
            // Overrides the Hide done at the end of Build.
            this.hbox.Visible = showQuantity;
            if(defaultSelection != null){
                this.ingredientsActivity.SelectIngredient(defaultSelection);
                // Enabled directly because the change handler below is attached only after this
                // preselection.
                this.buttonOk.Sensitive=true;
            }
            ingredientsActivity.OnIngredientSelectionChanged += delegate(object sender, EventArgs e) {
                if(SelectedIngredient != null)
                    this.buttonOk.Sensitive=true;
                else
                    this.buttonOk.Sensitive=false;
            };

        }
    }
}
