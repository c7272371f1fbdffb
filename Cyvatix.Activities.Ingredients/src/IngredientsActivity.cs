using System;
using System.Collections.Generic;
using System.IO;
using Cyvatix.BusinessLogic;
using Gtk;

namespace Cyvatix.Activities.Ingredients
{
	/// <summary>
	/// Displays ingredients and allows the user to search for them by category or title
	/// </summary>
	[System.ComponentModel.ToolboxItem (true)]
	[CyvatixActivity("Ingredients", false, "Ingredient.png")]
	public class IngredientsActivity : Gtk.Bin, IActivity
	{
        private Gtk.VBox vbox2;
        private Gtk.HBox hbox1;
        private Gtk.Label label1;
        private Gtk.Entry SearchEntry;
        private Gtk.ComboBox CategoryCombobox;
        private Gtk.ScrolledWindow GtkScrolledWindow;
        private Gtk.NodeView ingredientsView;
        private Gtk.HBox hbox2;
        private Gtk.Button CreateIngredientButton;
        private Gtk.Button EditIngredientButton;

        /// <summary>
        /// Holds the ingredient nodes shown in the ingredientsView
        /// </summary>
        private NodeStore ingredientStore = new NodeStore(typeof(IngredientAdapter));

        /// <summary>
        /// Holds the categories shown in the category combo box
        /// </summary>
        private ListStore categoryStore = new ListStore(typeof(string));

        /// <summary>
        /// Fires when an ingredient in the ingredientsView is selected or unselected
        /// </summary>
        public event EventHandler OnIngredientSelectionChanged;

        /// <summary>
        /// Creates new instance of the <see cref="Cyvatix.Activities.Ingredients.IngredientsActivity"/> class
        /// </summary>
		public IngredientsActivity()
		{
            // Build widget
            this.Build();

            // Load data
            this.LoadData();
        }

        /// <summary>
        /// Initializes a new instance of the IngredientsActivity class.
        /// </summary>
        /// <param name="defaultSelection">The ingredient to pre-select upon creation.</param>
        public IngredientsActivity(Ingredient defaultSelection) : this()
        {
            this.SelectIngredient(defaultSelection);
        }

        /// <summary>
        /// Gets the selected ingredient's node.
        /// </summary>
        /// <value>The selected node.</value>
        private IngredientAdapter SelectedNode
        {
            get
            {
                return this.ingredientsView.NodeSelection.SelectedNode as IngredientAdapter;
            }
        }

        /// <summary>
        /// Gets the selected ingredient
        /// </summary>
        internal Ingredient SelectedIngredient
        {
            get
            {
                Ingredient retVal = null;

                // Check that a node is selected
                if (this.SelectedNode != null)
                    retVal = this.SelectedNode.Ingredient;

                return retVal;
            }
        }

        /// <summary>
        /// Registers the specified owner.
        /// </summary>
        /// <param name="owner">Owner.</param>
        public  void Register(IOwner owner)
        {
        }

        /// <summary>
        /// Loads necessary information and sets up the view with its data
        /// </summary>
        private void LoadData()
        {
            // Sort the categories
            List<string> sortedCategories = new List<string>(Ingredient.Categories);
            // Ordinal default string order, so the combo lists categories alphabetically after the
            // fixed first entry.
            sortedCategories.Sort();

            // Populate categories in the combo box
            this.categoryStore.AppendValues("Any category (first 500 results)");

            foreach (string category in sortedCategories)
            {
                this.categoryStore.AppendValues(category);
            }

            // Assigning the model before selecting the first row means the Changed signal fires
            // into LoadIngredients with a valid selection.
            this.CategoryCombobox.Model = this.categoryStore;
            this.CategoryCombobox.QueueResize();
            TreeIter firstItem;
            // If the store were empty the iter would be invalid, but row 0 is always appended
            // above, so there is at least one row.
            this.CategoryCombobox.Model.GetIterFirst(out firstItem);
            this.CategoryCombobox.SetActiveIter(firstItem);

            // Populate ingredients grid
            this.LoadIngredients();
            // Text column bound to the adapter's column 0 by attribute; the nutrient columns below
            // use data functions to format.
            this.ingredientsView.AppendColumn("Ingredient", new CellRendererText(), "text", 0);
            this.ingredientsView.AppendColumn(
                "Protein (g)",
                new CellRendererText(),
                (TreeViewColumn column, CellRenderer cell, ITreeNode node) =>
                {
                    IngredientAdapter adapter = (IngredientAdapter)node;
                    CellRendererText cellRenderer = (CellRendererText)cell;

                    // Two fixed decimals, so 3.5 shows as "3.50"; the cast assumes every node in
                    // the store is an IngredientAdapter.
                    cellRenderer.Text = adapter.Protein.ToString("0.00");
                });
            this.ingredientsView.AppendColumn(
                "Carbohydrates (g)",
                new CellRendererText(),
                (TreeViewColumn column, CellRenderer cell, ITreeNode node) =>
                {
                    IngredientAdapter adapter = (IngredientAdapter)node;
                    CellRendererText cellRenderer = (CellRendererText)cell;

                    cellRenderer.Text = adapter.Carbohydrates.ToString("0.00");
                });
            this.ingredientsView.AppendColumn(
                "Fat (g)",
                new CellRendererText(),
                (TreeViewColumn column, CellRenderer cell, ITreeNode node) =>
                {
                    IngredientAdapter adapter = (IngredientAdapter)node;
                    CellRendererText cellRenderer = (CellRendererText)cell;

                    cellRenderer.Text = adapter.Fat.ToString("0.00");
                });
            // Attaching the store last ties the view to the same instance later cleared and
            // refilled by LoadIngredients.
            this.ingredientsView.NodeStore = this.ingredientStore;
        }

        /// <summary>
        /// Loads the ingredients from the repository into the list.
        /// </summary>
        private void LoadIngredients()
        {
            // Clear the list
            if (this.ingredientsView.NodeStore != null)
                this.ingredientsView.NodeStore.Clear();

            // List ingredients and add them to the list
            List<Ingredient> ingredients;
            // Index 0 is the "any category" row, so only a real category narrows by category;
            // otherwise the search runs on long description alone.
            if (this.CategoryCombobox.Active > 0)
                ingredients = new List<Ingredient>(Ingredient.ListByCategory(CategoryCombobox.ActiveText, SearchEntry.Text));
            else
                ingredients = new List<Ingredient>(Ingredient.ListByLongDescription(SearchEntry.Text));

            // Sort the ingredients
            ingredients.Sort(
                delegate(Ingredient i1, Ingredient i2)
                {
                    // Orders case-sensitively by long description using the current culture; a
                    // null description on i1 would throw here.
                    return i1.LongDescription.CompareTo(i2.LongDescription);
                });
                
            // Append ingredients to the node store
            foreach (Ingredient ingredient in ingredients)
            {
                // Nodes go into ingredientStore directly; it is the same object the view shows
                // once attached, so Clear above empties it too.
                this.ingredientStore.AddNode(new IngredientAdapter(ingredient));
            }
        }

        /// <summary>
        /// Unregisters this instance.
        /// </summary>
        public void Unregister()
        {
        }

        /// <summary>
        /// Updates this instance when the user changes search paramaters.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments</param>
        protected virtual void OnSearchEntryChanged(object sender, System.EventArgs e)
        {
            // Reloading drops the old nodes, so the selection is usually gone; the button state
            // and event below reflect that.
            this.LoadIngredients();
            // Edit is only allowed with a selected row, matching the guard in
            // OnEditIngredientButtonClicked.
            this.EditIngredientButton.Sensitive = (this.SelectedNode != null);
            if (this.OnIngredientSelectionChanged != null)
                this.OnIngredientSelectionChanged(this, new EventArgs());
        }

        /// <summary>
        /// Opens the edit/create dialog for the currently selected ingredient.
        /// </summary>
        /// <param name="selectedNode">The node of the ingredient to edit.</param>
        private void OpenEditDialog(IngredientAdapter selectedNode)
        {
            IngredientDialog dialog = new IngredientDialog(selectedNode.Ingredient);
            // Runs modally; the dialog is destroyed below on every response, including cancel.
            ResponseType retVal = (ResponseType)dialog.Run();

            if (retVal == ResponseType.Ok)
            {
                // User clicked OK, save the ingredient.
                dialog.SaveIngredient();
                // Reloads and reselects so the saved ingredient is visible even if its category
                // changed.
                this.SelectIngredient(dialog.Ingredient);
            }
            else if (retVal == ResponseType.Reject)
            {
                // User chose to delete the ingredient
                MessageDialog confirmDelete = new MessageDialog(
                   null,
                   DialogFlags.DestroyWithParent,
                   MessageType.Warning,
                   ButtonsType.OkCancel,
                   "Are you sure you want to delete this ingredient?");

                // Check user's confirmation
                int confirmDeleteResult = confirmDelete.Run();
                // Only an explicit OK deletes; closing or cancelling the confirmation keeps the
                // ingredient.
                if (confirmDeleteResult == (int)ResponseType.Ok)
                {
                    // Taken before the node is removed so the deletion still has the ingredient
                    // after the row is gone.
                    Ingredient selectedIngredient = selectedNode.Ingredient;
                    this.ingredientStore.RemoveNode(selectedNode);
                    selectedIngredient.Delete();
                }

                // The confirmation is destroyed whatever the answer, so no dialog is left behind.
                confirmDelete.Destroy();
            }

            dialog.Destroy();
        }

        /// <summary>
        /// Opens the edit screen for the selected ingredient.
        /// </summary>
        /// <param name="o">O.</param>
        /// <param name="args">Arguments.</param>
        protected virtual void OnIngredientsViewRowActivated(object o, RowActivatedArgs args)
        {
            // The row path maps to the node in ingredientStore, which is the store attached to the
            // view.
            IngredientAdapter selectedNode = (IngredientAdapter)this.ingredientStore.GetNode(args.Path);
            this.OpenEditDialog(selectedNode);
        }

        /// <summary>
        /// Handles the ButtonPressEvent signal of the ingredientsView widget.
        /// </summary>
        /// <param name="o">Sender</param>
        /// <param name="args">Event arguments</param>
        [GLib.ConnectBefore]
        protected virtual void OnIngredientsViewButtonPressEvent(object o, ButtonPressEventArgs args)
        {
        }

        /// <summary>
        /// Selects the ingredient.
        /// </summary>
        /// <param name="savedIngredient">Saved ingredient.</param>
        internal void SelectIngredient(Ingredient savedIngredient)
        {
            // Switch back to the newly added ingredient's category
            int index = 0;
            // Walks rows in order so index matches the row's path string, e.g. the third row is
            // path "2".
            foreach (object[] row in this.categoryStore)
            {
                string category = row[0].ToString();

                // Row 0's "any category" text is never a real category, so a match always lands on
                // a specific category.
                if (category == savedIngredient.Category)
                {
                    TreeIter iter;
                    // Changing the active row fires Changed, which already reloads; the explicit
                    // reload below still runs when no category matched.
                    if (this.CategoryCombobox.Model.GetIterFromString(out iter, index.ToString()))
                        this.CategoryCombobox.SetActiveIter(iter);
                    // Stops at the first match, so duplicate category names pick the earliest row.
                    break;
                }

                index++;
            }

            // Reload the ingredients list so the item we just created appears
            this.LoadIngredients();

            // Scroll down until we see the new node
            foreach (IngredientAdapter node in this.ingredientsView.NodeStore)
            {
                // Matches by Ingredient.Compare rather than by reference, since the reload built
                // new adapter objects.
                if (Ingredient.Compare(node.Ingredient, savedIngredient))
                {
                    // If the ingredient is not in the reloaded results, nothing is selected and
                    // the list stays as loaded.
                    this.ingredientsView.NodeSelection.SelectNode(node);
                    break;
                }
            }
        }

        /// <summary>
        /// Opens a dialog for the user to create a new ingredient.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments</param>
        protected virtual void OnCreateIngredientButtonClicked(object sender, System.EventArgs e)
        {
            // Seeds the new ingredient with the current combo text, which can be the "any
            // category" label when row 0 is active.
            IngredientDialog dialog = new IngredientDialog(this.CategoryCombobox.ActiveText);

            ResponseType retVal = (ResponseType)dialog.Run();

            if (retVal == ResponseType.Ok)
            {
                // User clicked OK, save the ingredient.
                dialog.SaveIngredient();
                this.SelectIngredient(dialog.Ingredient);
            }

            dialog.Destroy();
        }

        /// <summary>
        /// Handles the unselection and selection of ingredients
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        protected virtual void OnIngredientsViewCursorChanged(object sender, System.EventArgs e)
        {
            // Fires on every cursor move, including after reloads, so listeners should tolerate a
            // null SelectedIngredient.
            this.EditIngredientButton.Sensitive = (this.SelectedNode != null);
            if (this.OnIngredientSelectionChanged != null)
                this.OnIngredientSelectionChanged(this, new EventArgs());
        }

        /// <summary>
        /// Handles selecting the Edit Ingredient button 
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        protected virtual void OnEditIngredientButtonClicked(object sender, System.EventArgs e)
        {
            if (this.SelectedNode != null)
            {
                // Guarded because the button may be clicked after the selection has been cleared
                // by a reload.
                this.OpenEditDialog(this.SelectedNode);
            }
        }

        /// <summary>
        /// Gets the widget
        /// </summary>
        public Widget Widget
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Builds the widget layout and connects the signal handlers
        /// </summary>
        protected virtual void Build()
        {
            // Must come before any widget is created or icons loaded through Stetic.
            Stetic.Gui.Initialize(this);
            Stetic.BinContainer.Attach(this);
            this.Name = "Cyvatix.Activities.Ingredients.IngredientsActivity";

            // Container vbox2
            this.vbox2 = new Gtk.VBox();
            this.vbox2.Name = "vbox2";
            this.vbox2.Spacing = 6;

            // Container hbox1
            this.hbox1 = new Gtk.HBox();
            this.hbox1.Name = "hbox1";
            this.hbox1.Spacing = 6;

            this.label1 = new Gtk.Label();
            this.label1.Name = "label1";
            this.label1.LabelProp = Mono.Unix.Catalog.GetString("Search:");
            this.hbox1.Add(this.label1);
            Gtk.Box.BoxChild labelChild = (Gtk.Box.BoxChild)this.hbox1[this.label1];
            labelChild.Position = 0;
            labelChild.Expand = false;
            labelChild.Fill = false;

            this.SearchEntry = new Gtk.Entry();
            this.SearchEntry.TooltipMarkup = "Search ingredients by title";
            this.SearchEntry.CanFocus = true;
            this.SearchEntry.Name = "SearchEntry";
            this.SearchEntry.IsEditable = true;
            this.SearchEntry.InvisibleChar = '●';
            this.hbox1.Add(this.SearchEntry);
            Gtk.Box.BoxChild searchEntryChild = (Gtk.Box.BoxChild)this.hbox1[this.SearchEntry];
            searchEntryChild.Position = 1;

            this.CategoryCombobox = Gtk.ComboBox.NewText();
            this.CategoryCombobox.TooltipMarkup = "The category to perform the search in";
            this.CategoryCombobox.Name = "CategoryCombobox";
            this.hbox1.Add(this.CategoryCombobox);
            Gtk.Box.BoxChild categoryChild = (Gtk.Box.BoxChild)this.hbox1[this.CategoryCombobox];
            categoryChild.Position = 2;
            categoryChild.Expand = false;
            categoryChild.Fill = false;

            this.vbox2.Add(this.hbox1);
            Gtk.Box.BoxChild hbox1Child = (Gtk.Box.BoxChild)this.vbox2[this.hbox1];
            hbox1Child.Position = 0;
            hbox1Child.Expand = false;
            hbox1Child.Fill = false;

            // Container GtkScrolledWindow
            this.GtkScrolledWindow = new Gtk.ScrolledWindow();
            this.GtkScrolledWindow.Name = "GtkScrolledWindow";
            this.GtkScrolledWindow.ShadowType = Gtk.ShadowType.In;

            this.ingredientsView = new Gtk.NodeView(this.ingredientStore);
            this.ingredientsView.CanFocus = true;
            this.ingredientsView.Name = "ingredientsView";
            // Typeahead search is off so keystrokes in the list don't compete with the search
            // entry.
            this.ingredientsView.EnableSearch = false;
            this.GtkScrolledWindow.Add(this.ingredientsView);

            this.vbox2.Add(this.GtkScrolledWindow);
            Gtk.Box.BoxChild scrolledWindowChild = (Gtk.Box.BoxChild)this.vbox2[this.GtkScrolledWindow];
            scrolledWindowChild.Position = 1;

            // Container hbox2
            this.hbox2 = new Gtk.HBox();
            this.hbox2.Name = "hbox2";
            this.hbox2.Spacing = 6;

            this.CreateIngredientButton = new Gtk.Button();
            this.CreateIngredientButton.TooltipMarkup = "Create a new ingredient";
            this.CreateIngredientButton.CanFocus = true;
            this.CreateIngredientButton.Name = "CreateIngredientButton";
            this.CreateIngredientButton.UseUnderline = true;
            Gtk.Alignment createAlignment = new Gtk.Alignment(0.5f, 0.5f, 0f, 0f);
            Gtk.HBox createBox = new Gtk.HBox();
            createBox.Spacing = 2;
            Gtk.Image createImage = new Gtk.Image();
            createImage.Pixbuf = Stetic.IconLoader.LoadIcon(this, "gtk-add", Gtk.IconSize.Menu, 16);
            createBox.Add(createImage);
            Gtk.Label createLabel = new Gtk.Label();
            createLabel.LabelProp = Mono.Unix.Catalog.GetString("_Create ingredient");
            createLabel.UseUnderline = true;
            createBox.Add(createLabel);
            createAlignment.Add(createBox);
            this.CreateIngredientButton.Add(createAlignment);
            this.hbox2.Add(this.CreateIngredientButton);
            Gtk.Box.BoxChild createButtonChild = (Gtk.Box.BoxChild)this.hbox2[this.CreateIngredientButton];
            createButtonChild.Position = 0;
            createButtonChild.Expand = false;
            createButtonChild.Fill = false;

            this.EditIngredientButton = new Gtk.Button();
            this.EditIngredientButton.TooltipMarkup = "Edit the selected ingredient";
            // Starts disabled since nothing is selected until the cursor changes.
            this.EditIngredientButton.Sensitive = false;
            this.EditIngredientButton.CanFocus = true;
            this.EditIngredientButton.Name = "EditIngredientButton";
            this.EditIngredientButton.UseUnderline = true;
            Gtk.Alignment editAlignment = new Gtk.Alignment(0.5f, 0.5f, 0f, 0f);
            Gtk.HBox editBox = new Gtk.HBox();
            editBox.Spacing = 2;
            Gtk.Image editImage = new Gtk.Image();
            editImage.Pixbuf = Stetic.IconLoader.LoadIcon(this, "gtk-edit", Gtk.IconSize.Menu, 16);
            editBox.Add(editImage);
            Gtk.Label editLabel = new Gtk.Label();
            editLabel.LabelProp = Mono.Unix.Catalog.GetString("Edit ingredient");
            editLabel.UseUnderline = true;
            editBox.Add(editLabel);
            editAlignment.Add(editBox);
            this.EditIngredientButton.Add(editAlignment);
            this.hbox2.Add(this.EditIngredientButton);
            Gtk.Box.BoxChild editButtonChild = (Gtk.Box.BoxChild)this.hbox2[this.EditIngredientButton];
            editButtonChild.Position = 1;
            editButtonChild.Expand = false;
            editButtonChild.Fill = false;

            this.vbox2.Add(this.hbox2);
            Gtk.Box.BoxChild hbox2Child = (Gtk.Box.BoxChild)this.vbox2[this.hbox2];
            hbox2Child.Position = 2;
            hbox2Child.Expand = false;
            hbox2Child.Fill = false;

            this.Add(this.vbox2);
            if (this.Child != null)
            {
                this.Child.ShowAll();
            }
            // ShowAll on the child, then Hide on this bin, leaves showing the activity to its
            // host.
            this.Hide();

            // Connect signal handlers
            this.SearchEntry.Changed += new System.EventHandler(this.OnSearchEntryChanged);
            // Category changes share the search handler so both filters reload the same way.
            this.CategoryCombobox.Changed += new System.EventHandler(this.OnSearchEntryChanged);
            this.ingredientsView.RowActivated += new Gtk.RowActivatedHandler(this.OnIngredientsViewRowActivated);
            this.ingredientsView.ButtonPressEvent += new Gtk.ButtonPressEventHandler(this.OnIngredientsViewButtonPressEvent);
            this.ingredientsView.CursorChanged += new System.EventHandler(this.OnIngredientsViewCursorChanged);
            this.CreateIngredientButton.Clicked += new System.EventHandler(this.OnCreateIngredientButtonClicked);
            this.EditIngredientButton.Clicked += new System.EventHandler(this.OnEditIngredientButtonClicked);
        }
	}
}
