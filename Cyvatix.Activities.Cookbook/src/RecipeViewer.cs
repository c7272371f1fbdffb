using System;
using Gtk;
using Cyvatix;
using Cyvatix.BusinessLogic;
using System.Collections.Generic;
using Mono.Unix;
using Mono.Unix.Native;
using Cyvatix.Activities.Person;

namespace Cyvatix.Activities.Cookbook
{
	using Person = Cyvatix.BusinessLogic.Person;

	[CyvatixActivity("View recipe", true)]
	[System.ComponentModel.ToolboxItem(true)]
	public partial class RecipeViewer : Gtk.Bin, IActivity
	{	
		#region Fields
		/// <summary>
		/// Set only by Register and cleared by Unregister; CheckUser, SetRating and the
		/// shopping-list handler read it without a null check, so Register must run before
		/// SetParameters.
		/// </summary>
		IOwner owner;
		Recipe recipe;
		List<FoodItem> fooditemsStorage;
		Gtk.Image star1, star2, star3, star4, star5;
		Gtk.Image imgRecipeBigVersion;
		/// <summary>
		/// Star images are swapped between these two shared pixbufs rather than reloaded per click.
		/// </summary>
		Gdk.Pixbuf pxStarHide = Gdk.Pixbuf.LoadFromResource ("StarHide.png");
		Gdk.Pixbuf pxStar = Gdk.Pixbuf.LoadFromResource ("Star.png");
		/// <summary>
		/// Rows must be IngredientAdapter, because every column renderer casts the node to that
		/// type.
		/// </summary>
		NodeStore ingredientStorage = new NodeStore (typeof(IngredientAdapter));
		/// <summary>
		/// Keyed by Ingredient, so two entries for the same ingredient share one slot.
		/// </summary>
		Dictionary<Ingredient, double> ingredientSave = new Dictionary<Ingredient, double> ();
		Button imgRecipe = new Button ();
		/// <summary>
		/// Created once for the whole life of the viewer and reused by every ShowBigVersion call.
		/// </summary>
		Gtk.Window bigVersionWindow = new Gtk.Window (WindowType.Toplevel);
		#endregion
		
		#region Events
		public event EventHandler<RecipeEventArgs> OnRecipeViewed;
		public event EventHandler<RecipeEventArgs> OnRecipeEdited;
		public event EventHandler<RecipeEventArgs> OnRecipeDeleted;
		#endregion
		
		#region Construct and Destruct
		public RecipeViewer()
		{
			this.Build();
			imgRecipeBigVersion = new Image();
			// Snapshot of the inventory; it is refreshed after Store and Consume but not when
			// other activities change it.
			fooditemsStorage = new List<FoodItem>(FoodItem.ListFoodItems());
			this.Destroyed += HandleDestroyed;

			#region Star Rating
			// These images replace the empty images Build placed in the star buttons, so
			// SetRatingButtons can later change only their pixbufs.
			star1 = new Image(pxStarHide);
			star2 = new Image(pxStarHide);
			star3 = new Image(pxStarHide);
			star4 = new Image(pxStarHide);
			star5 = new Image(pxStarHide);
			
			btnStar1.Image = star1;
			btnStar2.Image = star2;
			btnStar3.Image = star3;
			btnStar4.Image = star4;
			btnStar5.Image = star5;
			#endregion Star Rating
			
			// Build hides the widget itself, so the owner still has to show it.
			bxViewRecipe.ShowAll();
			
			//Initial state of insensitive buttons
			btnConsume.Sensitive = false;
			btnStore.Sensitive = false;
			btnAdd2ShoppingList.Sensitive = false;
			
			#region Nodeview
			nvIngredients.NodeStore = ingredientStorage;
			nvIngredients.AppendColumn ("Ingredients", new CellRendererText (), delegate(TreeViewColumn tree_column, CellRenderer cell, ITreeNode node ){
				IngredientAdapter ingredient = (IngredientAdapter)node;
				CellRendererText rendererText = (CellRendererText)cell;
				rendererText.Text = ingredient.Name;
			});
			
			nvIngredients.AppendColumn ("Quantity (g)", new CellRendererText (), delegate(TreeViewColumn tree_colum, CellRenderer cell, ITreeNode node) {
				IngredientAdapter ingredient = (IngredientAdapter)node;
				CellRendererText rendererText = (CellRendererText)cell;
				rendererText.Text = ingredient.Quantity.ToString();
			});
			
			nvIngredients.AppendColumn ("Storage", new CellRendererText (), delegate(TreeViewColumn tree_colum, CellRenderer cell, ITreeNode node) {
				IngredientAdapter ingredient = (IngredientAdapter)node;
				CellRendererText rendererText = (CellRendererText)cell;
				rendererText.Text = ingredient.Storage;
			});
			
			nvIngredients.AppendColumn ("", new CellRendererText (), delegate(TreeViewColumn tree_colum, CellRenderer cell, ITreeNode node){
				IngredientAdapter ingredient = (IngredientAdapter)node;
				CellRendererText rendererText = (CellRendererText)cell;
				rendererText.Text = ingredient.Expiration;
			});
			#endregion Nodeview

			// The picture button is shown only for a recipe with a picture; a click shows it bigger.
			imgRecipe.NoShowAll = true;
			imgRecipe.Clicked += ShowBigVersion;
			bxBottom.PackEnd (imgRecipe, false, false, 0);
			// Closing the big picture only hides it, so the next click shows it again.
			bigVersionWindow.DeleteEvent += delegate (object o, DeleteEventArgs args) { args.RetVal = bigVersionWindow.HideOnDelete (); };
		}
		#endregion
		
		#region Event Handlers
		/// <summary>
		/// Frees the star images, and the recipe pictures only when a picture was loaded. recipe
		/// must already be set, because its Picture is read here.
		/// </summary>
		void HandleDestroyed(object sender, EventArgs e)
		{
			star1.Dispose();
			star2.Dispose();
			star3.Dispose();
			star4.Dispose();
			star5.Dispose();
			if (recipe.Picture != null)
				imgRecipe.Image.Dispose();
			if (imgRecipeBigVersion.Pixbuf != null)
				imgRecipeBigVersion.Dispose();
		}
		protected virtual void OnDeleteRecipeClick(object sender, System.EventArgs e)
		{
			// The title is concatenated as given; null reads as an empty title.
			ConfirmDialog cd = new ConfirmDialog ("Delete recipe", "Are you sure you want to delete " + recipe.Title);
			if (cd.Run() == (int)ResponseType.Ok) {
				// The recipe is deleted and the view destroyed before listeners hear of it, so
				// handlers get a recipe that is already gone.
				recipe.Delete();
				this.Destroy();
				if (OnRecipeDeleted != null)
					OnRecipeDeleted (this, new RecipeEventArgs (recipe));
			}
			cd.Destroy();
		}
		
		/// <summary>
		/// Wired to TextInserted, Activated and ValueChanged, so typing, pressing Enter and leaving
		/// the box each recompute the ingredient view.
		/// </summary>
		protected virtual void OnSbMultiplierChanged(object sender, System.EventArgs e)
		{
			CheckIngredients();
		}
		
		/// <summary>
		/// The star value comes from the sender's widget Name, so the names set in Build must stay
		/// "btnStar1" through "btnStar5". Any other name gives 0.
		/// </summary>
		protected virtual void RateRecipe(object sender, System.EventArgs e)
		{
			int rating = 0;
			switch (((Button)sender).Name) {
				case "btnStar1": 
					rating = 1;
					break;
				case "btnStar2":
					rating = 2;
					break;
				case "btnStar3":
					rating = 3;
					break;
				case "btnStar4":
					rating = 4;
					break;
				case "btnStar5":
					rating = 5;
					break;
			}
			
			// Without a current user nothing is rated or saved, but OnRecipeViewed is still raised
			// below.
			if (owner.CurrentUser != null) {
				recipe.Rate (owner.CurrentUser, rating);
				SetRating();
				// The average is always shown with two decimals, for example 3.5 as "3.50".
				lbAverageRating.Text = recipe.AverageRating.ToString("0.00");
				recipe.Save();
			}
			
			if (OnRecipeViewed != null)
				OnRecipeViewed (this, new RecipeEventArgs (recipe));
		}
		#endregion
		
		#region Public Methods
		/// <summary>
		/// Entry point after Register: details, then the user's stars, then button sensitivity.
		/// </summary>
		public void SetParameters (Recipe recipe)
		{
			this.recipe = recipe;
			SetRecipeDetails();
			SetRating();
			CheckUser();
		}
		#endregion
		
		#region Private Methods
		void SetRatingButtons(Gdk.Pixbuf px1, 
		                      Gdk.Pixbuf px2, 
		                      Gdk.Pixbuf px3, 
		                      Gdk.Pixbuf px4, 
		                      Gdk.Pixbuf px5)
		{
			star1.Pixbuf = px1;
			star2.Pixbuf = px2;
			star3.Pixbuf = px3;
			star4.Pixbuf = px4;
			star5.Pixbuf = px5;
		}

		/// <summary>
		/// Only exact values 1 to 5 light stars. A stored rating such as 2.5 matches no branch and
		/// leaves the previous images showing.
		/// </summary>
		void SetRating ()
		{
			CheckUser();
			if (owner.CurrentUser != null)
			{
			if (recipe.Ratings.ContainsKey(owner.CurrentUser)) {
				double value = recipe.Ratings[owner.CurrentUser];
				if (value == 1)
					SetRatingButtons(pxStar, pxStarHide, pxStarHide, pxStarHide, pxStarHide);
				else if (value == 2)
					SetRatingButtons(pxStar, pxStar, pxStarHide, pxStarHide, pxStarHide);
				else if (value == 3)
					SetRatingButtons(pxStar, pxStar, pxStar, pxStarHide, pxStarHide);
				else if (value == 4)
					SetRatingButtons(pxStar, pxStar, pxStar, pxStar, pxStarHide);
				else if (value == 5)
					SetRatingButtons(pxStar, pxStar, pxStar, pxStar, pxStar);
				}
			else
				SetRatingButtons(pxStarHide, pxStarHide, pxStarHide, pxStarHide, pxStarHide);
			}
			else
				SetRatingButtons(pxStarHide, pxStarHide, pxStarHide, pxStarHide, pxStarHide);
		}
		
		void HandleCurrentUserChanged (object sender, PersonEventArgs e)
		{
			SetRating();
		}
		
		/// <summary>
		/// Sensitivity follows the current user; it is re-evaluated on every SetRating call,
		/// including user changes.
		/// </summary>
		void CheckUser()
		{
			if (owner.CurrentUser == null) {
				//Disable add to shopping list
				btnAdd2ShoppingList.Sensitive = false;
				
				//Disable star rating
				btnStar1.Sensitive = false;
				btnStar2.Sensitive = false;
				btnStar3.Sensitive = false;
				btnStar4.Sensitive = false;
				btnStar5.Sensitive = false;
			}
			else
			{
				//Enable add to shopping list
				btnAdd2ShoppingList.Sensitive = true;
				
				//Enable star rating
				btnStar1.Sensitive = true;
				btnStar2.Sensitive = true;
				btnStar3.Sensitive = true;
				btnStar4.Sensitive = true;
				btnStar5.Sensitive = true;
			}
		}
		
		protected virtual void ShowBigVersion (object sender, System.EventArgs e)
		{
			//Creating a window with a bigger version of the picture
			bigVersionWindow.Title = recipe.Title;
			// Assumes recipe.Picture is set; ShowBigVersion is only reached through the picture
			// button.
			// Always 500x500, so a non-square picture is stretched.
			imgRecipeBigVersion.Pixbuf = new Gdk.Pixbuf(recipe.Picture).ScaleSimple(500, 500, Gdk.InterpType.Bilinear);
			if (imgRecipeBigVersion.Parent == null)
				bigVersionWindow.Add(imgRecipeBigVersion);
			bigVersionWindow.ShowAll();
			
		}

		protected virtual void OnConsumeClick (object sender, System.EventArgs e)
		{
			// Each selected person maps to a share of 100.
			Dictionary<Person, double> shares = new Dictionary<Person, double>();
			FoodItem fi = null;
			UserSelector us = new UserSelector();
			
			if (us.Run() == (int)ResponseType.Ok)
			{
			//Save selected users
				shares = us.GetUsers();
			
			//Consuming the food item
				// The recipe is cooked once. Each person eats their share of it, for example 30 and
				// 50 of 100, and the rest, 20, stays in the inventory.
				fi = recipe.Cook (sbMultiplier.Value);
				fi.Save ();
				double weight = fi.Quantity;
				foreach (KeyValuePair<Person, double> kvp in shares)
					fi.Consume (kvp.Key, weight * kvp.Value / 100);
			}
			us.Destroy();
			// Refreshed even when the dialog was cancelled.
			fooditemsStorage = new List<FoodItem>(FoodItem.ListFoodItems());
			CheckIngredients ();
		}

		protected virtual void EditRecipe (object sender, System.EventArgs e)
		{
			// The editor is subscribed only after it receives the recipe, so it must not raise
			// OnRecipeEdited from SetParameters.
			var recipeEditor = owner.PushActivity<RecipeEditor>();
			recipeEditor.SetParameters (this.recipe);
			recipeEditor.OnRecipeEdited += HandleOnRecipeEdited;
		}

		void HandleOnRecipeEdited (object sender, RecipeEventArgs e)
		{
			// Takes the edited instance from the editor; the stars and user state are not
			// refreshed here.
			recipe = e.Recipe;
			SetRecipeDetails();
			if (OnRecipeEdited != null)
				OnRecipeEdited (this, new RecipeEventArgs (recipe));
		}

		protected virtual void OnStoreClick (object sender, System.EventArgs e)
		{
			ConfirmDialog cd = new ConfirmDialog ("Store recipe", "Do you want to store food made\nfrom this recipe in your inventory?");
			if (cd.Run() == (int)ResponseType.Ok) {
				// Cooks the whole recipe at the current serving count and stores it without
				// consuming any of it.
				recipe.Cook (sbMultiplier.Value).Save ();
			}
			cd.Destroy();
			fooditemsStorage = new List<FoodItem>(FoodItem.ListFoodItems());
			SetRecipeDetails();
		}

		/// <summary>
		/// Title, average rating, difficulty, preparation time, directions and picture, then the
		/// ingredients.
		/// </summary>
		void SetRecipeDetails ()
		{
			lbTitle.Markup = "<big><b>" + GLib.Markup.EscapeText (recipe.Title) + "</b></big>";
			lbAverageRating.Text = recipe.AverageRating.ToString("0.00");
			lbDifficulty.Text = recipe.Difficulty.ToString ();
			lbTime.Text = recipe.PreparationTime.ToString ();
			tvViewRecipe.Buffer.Text = string.Join ("\n", recipe.Directions.ToArray ());
			if (recipe.Picture != null)
				imgRecipe.Image = new Gtk.Image (new Gdk.Pixbuf (recipe.Picture).ScaleSimple (100, 100, Gdk.InterpType.Bilinear));
			imgRecipe.Visible = recipe.Picture != null;
			CheckIngredients ();
		}

		/// <summary>
		/// One row an ingredient: the quantity times the servings, what the inventory holds of it and
		/// its earliest expiry. Store and Consume need everything in stock.
		/// </summary>
		void CheckIngredients ()
		{
			bool inStock = true;
			ingredientStorage.Clear ();
			foreach (KeyValuePair<Ingredient, double> pair in recipe.Ingredients) {
				IngredientAdapter row = new IngredientAdapter (pair.Key, pair.Value * sbMultiplier.Value);
				double stored = 0;
				FoodItem earliest = null;
				foreach (FoodItem item in fooditemsStorage) {
					if (Ingredient.Compare (item.Ingredient, pair.Key)) {
						stored += item.Quantity;
						if (earliest == null || item.ExpirationDate < earliest.ExpirationDate)
							earliest = item;
					}
				}
				row.Storage = stored + " g in stock";
				row.Expiration = earliest == null ? string.Empty : "expires " + earliest.ExpirationDate.ToShortDateString ();
				inStock &= stored >= row.Quantity;
				ingredientStorage.AddNode (row);
			}
			btnConsume.Sensitive = inStock;
			btnStore.Sensitive = inStock;
		}
		#endregion
		#region IActivity
		public void Register (IOwner owner)
		{
			this.owner = owner;
			this.owner.CurrentUserChanged += HandleCurrentUserChanged;
		}
		/// <summary>
		/// Must pair with Register; afterwards any handler that reads owner would fail.
		/// </summary>
		public void Unregister ()
		{
			owner.CurrentUserChanged -= HandleCurrentUserChanged;
			this.owner = null;
		}
		public Widget Widget {
			get { return this; }
		}
		#endregion
		protected virtual void OnBtnRecipe2ShoppingListClicked(object sender, System.EventArgs e)
		{
			// The spin value passes through as the serving multiplier.
			owner.AddRecipe(recipe, sbMultiplier.Value);
			owner.ToggleShoppingList(true);
		}
		protected virtual void OnBtnCloseViewClicked (object sender, System.EventArgs e)
		{
			Destroy();
		}		
	}
}
