/*
 * Lets the user edit a recipe in a GTK form hosted by an IOwner. SetParameters stores the recipe
 * and fills the widgets from it, and the ingredient list lives in a NodeStore of IngredientAdapter
 * nodes whose quantities are edited in place. Every change re-runs CheckIfFilled, which decides
 * whether btnSave is enabled. Saving checks the title against existing recipes and ingredients,
 * then copies the form into the recipe (or a fresh one) through RecipeForm.Read, saves it, raises
 * OnRecipeEdited and pops the activity, so Register must come before any save or cancel.
 */
using System;
using System.Collections.Generic;
using Cyvatix.BusinessLogic;
using Gtk;
using Cyvatix.Activities;
using System.IO;
using Gdk;
using Cyvatix.Activities.Ingredients;
using Cyvatix.Activities.Person;

namespace Cyvatix.Activities.Cookbook
{
	[CyvatixActivity("Edit recipe", true)]
	[System.ComponentModel.ToolboxItem(true)]
	public partial class RecipeEditor : Gtk.Bin, IActivity
	{
		/// <summary>
		/// Set by Register and cleared by Unregister; SaveRecipe and OnCancelClick call PopActivity
		/// on it.
		/// </summary>
		private IOwner owner;
		// Recipe to be shown
		private Recipe recipe;
		private FileStream stream;
		/// <summary>
		/// Picture bytes handed to RecipeForm.Read on save: taken from the recipe when loading,
		/// replaced by OnSelectPictureClick, and null when there is no picture or the chosen file
		/// did not decode.
		/// </summary>
		private byte[] byteArray;
		/// <summary>
		/// Rows of the ingredient view; the whole store is passed to RecipeForm.Read when saving.
		/// </summary>
		private NodeStore ingredientStorage = new NodeStore(typeof(IngredientAdapter));
		private System.Collections.Generic.IList<string> listCategory = new System.Collections.Generic.List<string> ();
		private List<string> listDirections = new List<string> ();
		/// <summary>
		/// Records whether the store holds at least one node, so CheckIfFilled need not enumerate
		/// it; adding, deleting and loading keep it in step.
		/// </summary>
		private bool ingredientsAdded = false;

		public RecipeEditor ()
		{
			this.Build ();
			nvIngredients.NodeStore = ingredientStorage;
			nvIngredients.AppendColumn ("Added ingredients", new CellRendererText (), new NodeCellDataFunc (delegate (Gtk.TreeViewColumn tree_column, CellRenderer cell, ITreeNode node) {
						var shortDescriptionCell = (CellRendererText)cell;
						var ingredient = (IngredientAdapter)node;

						shortDescriptionCell.Text = ingredient.Name;
					
				}));

			var quantityCell = new CellRendererSpin ();
			quantityCell.Editable = true;
			// The spinner's range is 1 to 100000 grams with a step of 1.
			quantityCell.Adjustment = new Adjustment (0, 1, 100000, 1, 1, 1);
			quantityCell.Digits = 1;
                
			nvIngredients.AppendColumn ("Quantity (g)", quantityCell, new NodeCellDataFunc (delegate (TreeViewColumn column, CellRenderer cell, ITreeNode node) {
				((CellRendererSpin)cell).Text = ((IngredientAdapter)node).Quantity.ToString ("0");
					
				}));

			// Commits typed text to the adapter: "250" sets 250, while text that does not parse as
			// a double, such as "abc", keeps the old quantity.
			quantityCell.Edited += delegate(object o, EditedArgs args) {
				ITreeNode selectedNode = ingredientStorage.GetNode (new TreePath (args.Path));
				var ingredientAdapter = (IngredientAdapter)selectedNode;
                    
				double result;
				if (double.TryParse (args.NewText, out result))
					ingredientAdapter.Quantity = result;
			}; 
            
			// Seeds the spin button with the node's stored quantity so editing starts from that
			// value.
			quantityCell.EditingStarted += delegate(object o, EditingStartedArgs args) {  
				ITreeNode selectedNode = ingredientStorage.GetNode (new TreePath (args.Path));
				var ingredientAdapter = (IngredientAdapter)selectedNode;
				((SpinButton)args.Editable).Value = ingredientAdapter.Quantity;
			};

			this.bxIngredient.ShowAll ();
		}

		private void CheckIfFilled(){
			// Saving needs a non-empty title, at least one ingredient and non-empty directions;
			// any one missing disables btnSave.
			if (entTitle.Text == "" || ingredientsAdded == false || tvDirections.Buffer.Text == "") {
				btnSave.Sensitive = false;
			} else {
				btnSave.Sensitive = true;
			}
		}

		protected virtual void OnAddIngredient (object sender, System.EventArgs e)
		{
			IngredientSelector selector = new IngredientSelector (true);

			// Only an OK response adds a node; either way the dialog is destroyed and the button
			// state rechecked.
			if (selector.Run () == (int)ResponseType.Ok) {
				Ingredient slctIngredient = selector.SelectedIngredient;
				ingredientStorage.AddNode (new IngredientAdapter (slctIngredient, selector.Quantity));
				ingredientsAdded = true;
			}
			selector.Destroy ();
			CheckIfFilled ();
		}

		public event EventHandler<RecipeEventArgs> OnRecipeEdited;
		protected virtual void OnBtnNewSaveClicked (object sender, System.EventArgs e)
		{
			string name = entTitle.Text;
			// A name used by no recipe or ingredient saves at once; a taken name saves only if it
			// equals the loaded recipe's title, otherwise the user is asked to rename. This
			// handler writes a new recipe.
			if (Recipe.GetByTitle (name) == null & Ingredient.GetByLongDescription (name) == null) {
				SaveNewRecipe ();
			} else {
				if (name == recipe.Title) {
					SaveNewRecipe ();
				} else {
					ConfirmDialog confirmDialog = new ConfirmDialog ("Recipe or ingredient allready exist", "A recipe or ingredient with that name allready exist.\nTry to remane the recipe.");
					confirmDialog.Run ();
					confirmDialog.Destroy ();
				}
			}
		}

		protected virtual void OnCancelClick (object sender, System.EventArgs e)
		{
			owner.PopActivity ();
		}

		protected virtual void OnDeleteIngredientClick (object sender, System.EventArgs e)
		{
			if (nvIngredients.NodeSelection.SelectedNode != null) {
				IngredientAdapter ingredientToRemove = (IngredientAdapter)nvIngredients.NodeSelection.SelectedNode;
				ingredientStorage.RemoveNode (ingredientToRemove);
				// A fresh enumerator's MoveNext is false only when the removal left the store
				// empty.
				if (!ingredientStorage.GetEnumerator ().MoveNext ()) {
					ingredientsAdded = false;
				}
				CheckIfFilled ();
			}
		}

		protected virtual void OnEntryChanged (object sender, System.EventArgs e)
		{
				CheckIfFilled ();
		}

		protected virtual void OnSaveClicked (object sender, System.EventArgs e)
		{
			string name = entTitle.Text;
			// Same name check as OnBtnNewSaveClicked, but the loaded recipe itself is overwritten.
			if (Recipe.GetByTitle (name) == null & Ingredient.GetByLongDescription (name) == null) {
				SaveRecipe ();
			} else {
				if (name == recipe.Title) {
					SaveRecipe ();
				} else {
					ConfirmDialog confirmDialog = new ConfirmDialog ("Recipe or ingredient allready exist", "A recipe or ingredient with that name allready exist.\nTry to remane the recipe.");
					confirmDialog.Run ();
					confirmDialog.Destroy ();
				}
			} 
		}

		protected virtual void OnSelectPictureClick (object sender, System.EventArgs e)
		{
			if (fcbPicture.Filename == null)
				return;

			stream = File.OpenRead (fcbPicture.Filename);
			byteArray = new byte[stream.Length];
			// Reads the whole file one byte at a time into an array sized by the stream length.
			for (int x = 0; x < stream.Length; x++)
				byteArray [x] = (byte)stream.ReadByte ();
			stream.Close ();

			try {
				// Decoding tells whether the file is an image; the preview is stretched to 100 by
				// 100 whatever its aspect ratio.
				Pixbuf pixbuf = new Pixbuf (byteArray);
				pixbuf = pixbuf.ScaleSimple (100, 100, InterpType.Bilinear);
				imgRecipe.Pixbuf = pixbuf;
			} catch (GLib.GException) {
				// A file that is no picture is neither shown nor saved with the recipe.
				byteArray = null;
				imgRecipe.Pixbuf = null;
			}

		}

		protected virtual void OnTvDirectionsKeyReleaseEvent (object o, Gtk.KeyReleaseEventArgs args)
		{
			CheckIfFilled ();
		}

		public void SetParameters(Recipe recipe)
		{
			// The save handlers read recipe.Title and SaveRecipe writes into this object, so this
			// must run before saving.
			this.recipe = recipe;
			SetRecipeDetails ();
		}

		public Recipe Recipe {
			get{return recipe; }
		}

		/// <summary>
		/// Fills the form from the recipe; the meal type is its first meal category.
		/// </summary>
		private void SetRecipeDetails ()
		{
			entTitle.Text = recipe.Title;
			List<string> categories = new List<string> ();
			bool mealTypeSet = false;
			// With categories Dinner, Italian, Lunch where IsMealType accepts Dinner and Lunch,
			// the combo shows Dinner and the entry reads "Italian, Lunch".
			foreach (string category in recipe.Categories) {
				if (!mealTypeSet && RecipeForm.IsMealType (category)) {
					cbxMealtype.Active = Array.IndexOf (RecipeForm.MealTypes, RecipeForm.ParseMeal (category));
					mealTypeSet = true;
				} else
					categories.Add (category);
			}
			entCategories.Text = string.Join (", ", categories.ToArray ());
			tvDirections.Buffer.Text = string.Join ("\n", recipe.Directions.ToArray ());
			cbxDifficulty.Active = (int)recipe.Difficulty;
			// Seconds are dropped: a time of 1 day 2:30:45 fills 1, 2 and 30.
			sbDays.Value = recipe.PreparationTime.Days;
			sbHours.Value = recipe.PreparationTime.Hours;
			sbMinutes.Value = recipe.PreparationTime.Minutes;
			sbMultiplier.Value = recipe.Servings;
			// Clearing first keeps a repeated load from duplicating rows.
			ingredientStorage.Clear ();
			foreach (KeyValuePair<Ingredient, double> pair in recipe.Ingredients)
				ingredientStorage.AddNode (new IngredientAdapter (pair.Key, pair.Value));
			ingredientsAdded = recipe.Ingredients.Count > 0;
			byteArray = recipe.Picture;
			if (byteArray != null)
				imgRecipe.Pixbuf = new Pixbuf (byteArray).ScaleSimple (100, 100, InterpType.Bilinear);
			CheckIfFilled ();
		}

		private void SaveRecipe ()
		{
			// The event is raised only when it has a subscriber, after the save and before the
			// editor closes.
			RecipeForm.Read (recipe, entTitle, entCategories, cbxMealtype, tvDirections, cbxDifficulty, sbDays, sbHours, sbMinutes, sbMultiplier, ingredientStorage, byteArray);
			recipe.Save ();
			if (OnRecipeEdited != null)
				OnRecipeEdited (this, new RecipeEventArgs (recipe));
			owner.PopActivity ();
		}

		/// <summary>
		/// Saves the form as a new recipe and leaves the edited one as it was.
		/// </summary>
		private void SaveNewRecipe ()
		{
			recipe = new Recipe ();
			SaveRecipe ();
		}

		public void Register(IOwner owner)
		{
			this.owner = owner;
		}

		public void Unregister()
		{
			owner = null;
		}

		public Gtk.Widget Widget 
		{
			// The activity is its own widget, so the owner can embed it directly.
			get { return this; }
		}
	}
}
