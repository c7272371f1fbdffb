/*
 * Searches recipes using free text and checkbox criteria, lists the matches in a node view, shows
 * the selected recipe in an embedded viewer, and opens creator and editor activities through the
 * owner. SearchRecipes fills recipeStorage from Recipe.ListByCriteria. A cursor change builds a
 * fresh RecipeViewer, and a row activation pushes a RecipeEditor. Viewer and editor events rerun
 * the search to refresh the list. Register must supply the owner before a recipe is created or
 * edited, because those paths call owner.PushActivity.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Cyvatix.BusinessLogic;
using Gtk;

namespace Cyvatix.Activities.Cookbook
{
    [CyvatixActivity("Cookbook", false, "book.png")]
    [ToolboxItem(true)]
    public partial class CookbookActivity : Gtk.Bin, IActivity
    {
        /// <summary>
        /// Set by Register and cleared by Unregister; used to push activities and to register each
        /// new viewer.
        /// </summary>
        private IOwner owner;
        /// <summary>
        /// Every node is a RecipeAdapter, which the column delegates rely on when they cast.
        /// </summary>
        private NodeStore recipeStorage = new NodeStore(typeof(RecipeAdapter));
        /// <summary>
        /// Null until the first selection, then replaced on every cursor change that has a selected
        /// node.
        /// </summary>
        private RecipeViewer recipeViewer = null;

        public CookbookActivity()
        {
            this.Build();
            nvRecipes.NodeStore = recipeStorage;
            // Each column's data function casts the node to RecipeAdapter; the "No recipes found"
            // placeholder is also an adapter, so the cast holds for it too.
            nvRecipes.AppendColumn("Recipes", new Gtk.CellRendererText(), delegate(TreeViewColumn tree_column, Gtk.CellRenderer cell, Gtk.ITreeNode node)
            {
                RecipeAdapter recipe = (RecipeAdapter)node;
                ((Gtk.CellRendererText)cell).Text = recipe.Title;
            });
            nvRecipes.AppendColumn("Meal type", new Gtk.CellRendererText(), delegate(TreeViewColumn tree_column, Gtk.CellRenderer cell, Gtk.ITreeNode node)
            {
                RecipeAdapter recipe = (RecipeAdapter)node;
                ((Gtk.CellRendererText)cell).Text = recipe.Type;
            });
            nvRecipes.AppendColumn("Rating", new Gtk.CellRendererText(), delegate(TreeViewColumn tree_column, Gtk.CellRenderer cell, Gtk.ITreeNode node)
            {
                RecipeAdapter recipe = (RecipeAdapter)node;
                ((Gtk.CellRendererText)cell).Text = recipe.Rating.ToString("0.00");
            });

            this.bxSearchRecipe.ShowAll();
            this.expAdvancedCriteria.Expanded = false;
            // Both sliders start disabled; SearchCriteriaChanged enables each one only while its
            // checkbox is active.
            this.scExpirationDate.Sensitive = false;
            this.scRating.Sensitive = false;
        }

        protected virtual void OnBtnSearchClicked(object sender, System.EventArgs e)
        {
            SearchRecipes();
        }

        protected virtual void OnEntSearchRecipesActivated(object sender, System.EventArgs e)
        {
            SearchRecipes();
        }

        private void SearchRecipes()
        {
            // Clearing first makes each search replace the list rather than append to it.
            recipeStorage.Clear();
            Criteria criteria = new Criteria();
            List<string> searchString = new List<string>();
            // Splits on spaces and drops words of two characters or fewer, so "egg on toast"
            // searches for "egg" and "toast".
            string[] words = entSearchRecipes.Text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var s in words)
            {
                if (s.Length > 2)
                    searchString.Add(s);
            }
            criteria.searchString = searchString;
            List<Recipe> recipes;

            // Checked meal boxes are OR-ed into one flag value; with none checked it stays
            // Meal.None.
            criteria.Meal = Meal.None;
            if (cbBreakfast.Active) criteria.Meal |= Meal.Breakfast;
            if (cbLunch.Active) criteria.Meal |= Meal.Lunch;
            if (cbDinner.Active) criteria.Meal |= Meal.Dinner;
            if (cbOther.Active) criteria.Meal |= Meal.Other;
            // A slider value is truncated to an int and used as a priority only when its checkbox
            // is active.
            if (cbRating.Active)
            {
                criteria.rating = true;
                criteria.ratingPriority = (int)scRating.Value;
            }
            if (cbExpirationDate.Active)
            {
                criteria.expirationDate = true;
                criteria.expirationDatePriority = (int)scExpirationDate.Value;
            }
            recipes = Recipe.ListByCriteria(criteria);
            if (recipes.Count != 0)
            {
                foreach (Recipe recipe in recipes)
                {
                    recipeStorage.AddNode(new RecipeAdapter(recipe));
                }
                // Removing before adding keeps a single subscription per handler across repeated
                // searches.
                nvRecipes.CursorChanged -= new System.EventHandler(ViewRecipe);
                nvRecipes.RowActivated -= new Gtk.RowActivatedHandler(EditRecipe);
                nvRecipes.CursorChanged += new System.EventHandler(ViewRecipe);
                nvRecipes.RowActivated += new Gtk.RowActivatedHandler(EditRecipe);
            }
            else
            {
                // The placeholder row has its handlers detached, so selecting or activating it
                // opens neither a viewer nor an editor.
                recipeStorage.AddNode(new RecipeAdapter(new Recipe("No recipes found")));
                nvRecipes.CursorChanged -= new System.EventHandler(ViewRecipe);
                nvRecipes.RowActivated -= new Gtk.RowActivatedHandler(EditRecipe);
            }
        }

        protected virtual void SearchCriteriaChanged(object sender, System.EventArgs e)
        {
            scExpirationDate.Sensitive = cbExpirationDate.Active;
            scRating.Sensitive = cbRating.Active;
        }

        /// <summary>
        /// Shared by the viewed, edited and deleted events; rerunning the search refreshes the list
        /// with the current criteria.
        /// </summary>
        private void HandleOnRecipeViewed(object sender, RecipeEventArgs e)
        {
            SearchRecipes();
        }

        private void HandleOnRecipeCreated(object sender, RecipeEventArgs e)
        {
            // Appends the new recipe without searching, so it appears even if it does not match
            // the current criteria.
            recipeStorage.AddNode(new RecipeAdapter(e.Recipe));
        }

        protected virtual void ViewRecipe(object sender, System.EventArgs e)
        {
            // Guards against a cursor change that leaves nothing selected.
            if (nvRecipes.NodeSelection.SelectedNode != null)
            {
                // The old viewer is unsubscribed, unregistered and destroyed first, so only one
                // viewer sits in bxCookbook and the old one can no longer trigger searches.
                if (recipeViewer != null)
                {
                    recipeViewer.OnRecipeViewed -= HandleOnRecipeViewed;
                    recipeViewer.OnRecipeEdited -= HandleOnRecipeViewed;
                    recipeViewer.OnRecipeDeleted -= HandleOnRecipeViewed;
                    recipeViewer.Unregister();
                    recipeViewer.Destroy();
                }
                recipeViewer = new RecipeViewer();
                recipeViewer.Register(owner);
                recipeViewer.SetParameters(((RecipeAdapter)nvRecipes.NodeSelection.SelectedNode).Recipe);
                bxCookbook.Add(recipeViewer);
                recipeViewer.OnRecipeViewed += HandleOnRecipeViewed;
                recipeViewer.OnRecipeEdited += HandleOnRecipeViewed;
                recipeViewer.OnRecipeDeleted += HandleOnRecipeViewed;
                bxCookbook.ShowAll();
            }
        }

        protected virtual void OnCreateRecipeClick(object sender, System.EventArgs e)
        {
            RecipeCreater recipeCreater = owner.PushActivity<RecipeCreater>();
            recipeCreater.OnRecipeCreated += HandleOnRecipeCreated;
        }

        protected virtual void EditRecipe(object o, Gtk.RowActivatedArgs args)
        {
            RecipeEditor recipeEditor = owner.PushActivity<RecipeEditor>();
            // Reads the recipe from the current selection rather than from args.Path.
            recipeEditor.SetParameters(((RecipeAdapter)nvRecipes.NodeSelection.SelectedNode).Recipe);
            recipeEditor.OnRecipeEdited += HandleOnRecipeViewed;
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
            get { return this; }
        }
    }
}
