/*
 * Lets the user build a new recipe and store it when its title is free. The Save button turns on
 * only once the form has a title, directions and at least one ingredient, and this is rechecked
 * after each edit. Ingredients come from a selector dialog and are kept in a node store, where
 * their quantities are edited in place. A chosen picture is read into bytes and previewed. On save
 * the form's values go to RecipeForm.Read, the recipe is stored, OnRecipeCreated fires and the
 * owner set by Register pops the activity.
 */
using System;
using Cyvatix.Activities;
using Cyvatix.Activities.Ingredients;
using Cyvatix.Activities.Person;
using Cyvatix.BusinessLogic;
using System.Collections.Generic;
using System.IO;
using Gtk;

namespace Cyvatix.Activities.Cookbook
{
	[CyvatixActivityAttribute("Create recipe", false, "recipe.png")]
	[System.ComponentModel.ToolboxItem(true)]
	public partial class RecipeCreater : Gtk.Bin, IActivity
	{
		/// <summary>
		/// The nodes are IngredientAdapter objects. The same store backs the list view and is
		/// passed to RecipeForm.Read on save.
		/// </summary>
		NodeStore ingredientStorage = new NodeStore(typeof(IngredientAdapter));
		private IOwner owner;
		private Recipe recipe;
		IList<string> listCategory = new List<string>();
		List<string> listDirections = new List<string>();
		/// <summary>
		/// True while the store holds at least one ingredient.
		/// </summary>
		bool ingredientsAdded = false;
		/// <summary>
		/// Bytes of the chosen picture; null until a picture is picked that can be read.
		/// </summary>
		byte[] byteArray;
		public event EventHandler<RecipeEventArgs> OnRecipeCreated;

		public RecipeCreater ()
		{
			this.Build ();
			nvIngredients.NodeStore = ingredientStorage;
			
			nvIngredients.AppendColumn ("Added ingredients", new Gtk.CellRendererText (), new Gtk.NodeCellDataFunc (delegate(Gtk.TreeViewColumn tree_column, Gtk.CellRenderer cell, Gtk.ITreeNode node) {
				IngredientAdapter ingredient = (IngredientAdapter)node;
				Gtk.CellRendererText renderer = (Gtk.CellRendererText)cell;
				renderer.Text = ingredient.Name;
			}
			));
			
			Gtk.CellRendererSpin quantityCell = new Gtk.CellRendererSpin ();
			quantityCell.Editable = true;
			// The arguments are value, lower, upper, step, page and page size, so quantities run
			// from 1 to 100000 in steps of 1.
			quantityCell.Adjustment = new Adjustment (0.0, 1.0, 100000.0, 1.0, 1.0, 1.0);
			quantityCell.Digits = 1;
			
			// The quantity is shown rounded to whole grams, so 12.6 appears as 13 while the node
			// keeps the decimal.
			nvIngredients.AppendColumn ("Quantity (g)", quantityCell, new Gtk.NodeCellDataFunc (delegate(Gtk.TreeViewColumn column, Gtk.CellRenderer cell, Gtk.ITreeNode node) {
				((Gtk.CellRendererSpin)cell).Text = ((IngredientAdapter)node).Quantity.ToString ("0");
			}
			));

			//Handling changed Quantity in the cells
			quantityCell.Edited += new EditedHandler (delegate(object o, EditedArgs args) {
				IngredientAdapter node = (IngredientAdapter)ingredientStorage.GetNode (new Gtk.TreePath (args.Path));
				
				double value;
				// Text that does not parse leaves the quantity unchanged.
				if (double.TryParse (args.NewText, out value)) {
					
					node.Quantity = value;
				}
			}
			);
			
			// The spin editor opens at the node's current quantity.
			quantityCell.EditingStarted += new EditingStartedHandler (delegate(object o, EditingStartedArgs args) {
				IngredientAdapter node = (IngredientAdapter)ingredientStorage.GetNode (new Gtk.TreePath (args.Path));
				
				((Gtk.SpinButton)args.Editable).Value = node.Quantity;
			}
			);	
			bxIngredient.ShowAll ();
			
			btnSave.Sensitive = false;
		}
		
		void CheckIfFilled(){
			
			// Categories are not required. For example, a title and directions with no ingredient
			// keep Save off.
			if(entTitle.Text == "" || ingredientsAdded == false || tvDirections.Buffer.Text == "") {
				btnSave.Sensitive = false;
			} else {
				btnSave.Sensitive = true;
			}
		}

		protected virtual void OnAddIngredient (object sender, System.EventArgs e)
		{
			Ingredient ingredient;
			IngredientSelector selector = new IngredientSelector (true);
			
			if (selector.Run () == (int)ResponseType.Ok) {
				ingredient = selector.SelectedIngredient;
				double quantity = selector.Quantity;
				this.ingredientStorage.AddNode (new IngredientAdapter (ingredient, quantity));
				ingredientsAdded = true;
			}			
			selector.Destroy ();
			
			CheckIfFilled();
		}

		protected virtual void OnBtnRemoveIngredientClicked (object sender, System.EventArgs e)
		{
			if (nvIngredients.NodeSelection.SelectedNode != null) {
				IngredientAdapter selectedNode = (IngredientAdapter)nvIngredients.NodeSelection.SelectedNode;
				ingredientStorage.RemoveNode (selectedNode);
				
				// The flag is worked out again from the store. After the last ingredient is
				// removed, MoveNext returns false, so the flag stays false and Save turns off.
				ingredientsAdded = false;

				if(ingredientStorage.GetEnumerator().MoveNext()) {
					ingredientsAdded = true;
				}
				
				CheckIfFilled();
			}

		}

		protected virtual void OnCancelClick (object sender, System.EventArgs e)
		{
			// Leaves without saving anything; owner must already be set by Register.
			owner.PopActivity();
		}

		/// <summary>
		/// A title that a recipe or an ingredient already has is refused.
		/// </summary>
		protected virtual void OnSaveClicked (object sender, System.EventArgs e)
		{
			string name = entTitle.Text;
			// The & operator runs both lookups, and saving goes ahead only when neither lookup
			// finds a match.
			if (Recipe.GetByTitle (name) == null & Ingredient.GetByLongDescription (name) == null) {
				recipe = new Recipe ();
				RecipeForm.Read (recipe, entTitle, entCategories, cbxMealtype, tvDirections, cbxDifficulty, sbDays, sbHours, sbMinutes, sbMultiplier, ingredientStorage, byteArray);
				recipe.Save ();
				if (OnRecipeCreated != null)
					OnRecipeCreated (this, new RecipeEventArgs (recipe));
				owner.PopActivity ();
			} else {
				ConfirmDialog confirmDialog = new ConfirmDialog ("Recipe or ingredient allready exist", "A recipe or ingredient with that name allready exist.\nTry to remane the recipe.");
				confirmDialog.Run ();
				confirmDialog.Destroy ();
			}
		}

		protected virtual void OnEntryChanged (object sender, System.EventArgs e)
		{
			CheckIfFilled();
		}

		protected virtual void OnTvDirectionsKeyReleaseEvent (object o, Gtk.KeyReleaseEventArgs args)
		{
			CheckIfFilled();
		}

		protected virtual void OnSelectPictureClick (object sender, System.EventArgs e)
		{
			if (fcbPicture.Filename == null)
				return;
			using(FileStream stream = File.OpenRead(fcbPicture.Filename)) {
	            /* Convert it to a byte array */
	            byteArray = new byte[stream.Length];
	            // Reads the file one byte at a time into an array sized to the file's length.
	            for (int x  =  0; x < stream.Length; x++) {
	            	byteArray[x] = (byte) stream.ReadByte();
	            }
				try {
					//opretter billed objektet
					Gdk.Pixbuf img = new Gdk.Pixbuf(byteArray);
					//sætte png ikonet til et thumbnail
					img = img.ScaleSimple(100, 100, Gdk.InterpType.Bilinear);
					// Sætter png ikonets billed
					imgRecipe.Pixbuf = img;
				} catch (GLib.GException) {
					// A file that is no picture is neither shown nor saved with the recipe.
					byteArray = null;
					imgRecipe.Pixbuf = null;
				}
			}
		}

		#region IActivity implementation

		public Recipe Recipe {
			get {
				return this.recipe;
			}
		}

		public void Register (IOwner owner)
		{
			this.owner = owner;
		}

		public void Unregister ()
		{
			this.owner = null;
		}
        
		public Gtk.Widget Widget {
			get { return this; }
		}
		#endregion
	}

}
