/*
 * Modal dialog for entering a sports activity's name and MET value, used both to create a new
 * record and to edit an existing one. The parameterless constructor leaves the fields at their
 * defaults, while the other copies a record's values in and keeps the record in the public sport
 * field. Build lays out a two-by-two table of labels, a text entry and a spin button, and adds
 * Cancel and Save buttons that answer Cancel and Ok to Run. Callers read SportsActivityName and
 * SportsActivityMet after Run returns and destroy the dialog themselves, and the dialog never
 * writes to the record.
 */
namespace Cyvatix.Activities.RegisterExercise
{
	using System;
	using Gtk;
	using Cyvatix.BusinessLogic;

	public class CreateSportsActivityDialog : Gtk.Dialog
	{
		/// <summary>
		/// Set only by the editing constructor and left null when creating.
		/// </summary>
		public SportsActivity sport;

		private Gtk.VBox vbox2;
		private Gtk.Label label2;
		private Gtk.Table table1;
		private Gtk.Entry entName;
		private Gtk.Label label4;
		private Gtk.Label label5;
		private Gtk.SpinButton spbtMET;
		private Gtk.Button buttonCancel;
		private Gtk.Button buttonOk;

		public CreateSportsActivityDialog(SportsActivity sport)
		{
			// Build has to come first because it creates the entry and spin button filled here,
			// and it resets Title to empty, which is why the title is set last.
			this.Build();
			this.sport = sport;
			this.entName.Text = sport.Name;
			// The spin button's range is 1 to 100, so a value outside it is clamped, e.g. 0.5
			// shows as 1.
			this.spbtMET.Value = sport.METS;
			this.Title = "Edit Sports Activity";
		}

		public CreateSportsActivityDialog()
		{
			this.Build();
			this.Title = "Create Sports Activity";
		}
		
		#region GUI Stuff

		/// <summary>
		/// Returns the entry's text as typed, and nothing here checks that it is non-empty.
		/// </summary>
		public String SportsActivityName
		{
			get
			{
				return entName.Text;
			}
		}
		
		/// <summary>
		/// Returns the spin button's value, which stays within 1 to 100 and is shown with one
		/// decimal.
		/// </summary>
		public double SportsActivityMet
		{
			get
			{
				return spbtMET.Value;
			}
		}

		protected virtual void Build()
		{
			Stetic.Gui.Initialize(this);
			this.Name = "Cyvatix.Activities.RegisterExercise.CreateSportsActivityDialog";
			this.Title = "";
			this.WindowPosition = Gtk.WindowPosition.CenterOnParent;

			// Content goes into the dialog's built-in VBox, above its action area.
			Gtk.VBox dialogBox = this.VBox;
			dialogBox.Name = "dialog1_VBox";
			dialogBox.BorderWidth = 2;

			this.vbox2 = new Gtk.VBox();
			this.vbox2.Name = "vbox2";
			this.vbox2.Spacing = 6;

			this.label2 = new Gtk.Label();
			this.label2.Name = "label2";
			this.label2.Xalign = 0f;
			this.label2.LabelProp = Mono.Unix.Catalog.GetString("Enter the name of the new sports activity.\nThe MET value is the ratio of metabolic rate\nof doing an exercise in relation to the metabolic\nrate of resting.");
			this.vbox2.Add(this.label2);
			Gtk.Box.BoxChild introChild = (Gtk.Box.BoxChild)this.vbox2[this.label2];
			introChild.Position = 0;
			introChild.Expand = false;
			introChild.Fill = false;

			// Two rows by two columns, with labels in column 0 and inputs in column 1, the name on
			// row 0 and the MET value on row 1; attach values left unset default to the first
			// cell.
			this.table1 = new Gtk.Table(2, 2, false);
			this.table1.Name = "table1";
			this.table1.RowSpacing = 6;
			this.table1.ColumnSpacing = 6;

			this.entName = new Gtk.Entry();
			this.entName.TooltipMarkup = "Name of the sports activity";
			this.entName.WidthRequest = 200;
			this.entName.CanFocus = true;
			this.entName.Name = "entName";
			this.entName.IsEditable = true;
			this.entName.InvisibleChar = '●';
			this.table1.Add(this.entName);
			Gtk.Table.TableChild nameEntryChild = (Gtk.Table.TableChild)this.table1[this.entName];
			nameEntryChild.LeftAttach = 1;
			nameEntryChild.RightAttach = 2;
			nameEntryChild.YOptions = Gtk.AttachOptions.Fill;

			this.label4 = new Gtk.Label();
			this.label4.Name = "label4";
			this.label4.Xalign = 0f;
			this.label4.LabelProp = Mono.Unix.Catalog.GetString("MET value:");
			this.table1.Add(this.label4);
			Gtk.Table.TableChild metLabelChild = (Gtk.Table.TableChild)this.table1[this.label4];
			metLabelChild.TopAttach = 1;
			metLabelChild.BottomAttach = 2;
			metLabelChild.XOptions = Gtk.AttachOptions.Fill;
			metLabelChild.YOptions = Gtk.AttachOptions.Fill;

			this.label5 = new Gtk.Label();
			this.label5.Name = "label5";
			this.label5.Xalign = 0f;
			this.label5.LabelProp = Mono.Unix.Catalog.GetString("Name:");
			this.table1.Add(this.label5);
			Gtk.Table.TableChild nameLabelChild = (Gtk.Table.TableChild)this.table1[this.label5];
			nameLabelChild.XOptions = Gtk.AttachOptions.Fill;
			nameLabelChild.YOptions = Gtk.AttachOptions.Fill;

			// Range 1 to 100 in steps of 1, with page steps of 10 and one decimal digit, and
			// Numeric rejects non-numeric typing.
			this.spbtMET = new Gtk.SpinButton(1d, 100d, 1d);
			this.spbtMET.TooltipMarkup = "Metabolic Equivalent of Task (MET)";
			this.spbtMET.CanFocus = true;
			this.spbtMET.Name = "spbtMET";
			this.spbtMET.Adjustment.PageIncrement = 10d;
			this.spbtMET.ClimbRate = 5d;
			this.spbtMET.Digits = 1;
			this.spbtMET.Numeric = true;
			this.spbtMET.Value = 1d;
			this.table1.Add(this.spbtMET);
			Gtk.Table.TableChild metSpinChild = (Gtk.Table.TableChild)this.table1[this.spbtMET];
			metSpinChild.TopAttach = 1;
			metSpinChild.BottomAttach = 2;
			metSpinChild.LeftAttach = 1;
			metSpinChild.RightAttach = 2;
			metSpinChild.YOptions = Gtk.AttachOptions.Fill;

			this.vbox2.Add(this.table1);
			Gtk.Box.BoxChild tableChild = (Gtk.Box.BoxChild)this.vbox2[this.table1];
			tableChild.Position = 1;
			tableChild.Expand = false;
			tableChild.Fill = false;

			dialogBox.Add(this.vbox2);
			Gtk.Box.BoxChild contentChild = (Gtk.Box.BoxChild)dialogBox[this.vbox2];
			contentChild.Position = 0;
			contentChild.Expand = false;
			contentChild.Fill = false;

			Gtk.HButtonBox actionArea = this.ActionArea;
			actionArea.Name = "dialog1_ActionArea";
			actionArea.Spacing = 6;
			actionArea.BorderWidth = 5;
			actionArea.LayoutStyle = Gtk.ButtonBoxStyle.End;

			this.buttonCancel = new Gtk.Button();
			this.buttonCancel.CanDefault = true;
			this.buttonCancel.CanFocus = true;
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.UseUnderline = true;
			this.buttonCancel.Add(this.BuildButtonContent("gtk-cancel", Mono.Unix.Catalog.GetString("_Cancel")));
			// AddActionWidget ties each button to the response Run returns: Cancel here and Ok for
			// Save, which is the response callers check.
			this.AddActionWidget(this.buttonCancel, Gtk.ResponseType.Cancel);
			Gtk.ButtonBox.ButtonBoxChild cancelChild = (Gtk.ButtonBox.ButtonBoxChild)actionArea[this.buttonCancel];
			cancelChild.Expand = false;
			cancelChild.Fill = false;

			this.buttonOk = new Gtk.Button();
			this.buttonOk.TooltipMarkup = "Save the sports activity";
			this.buttonOk.CanDefault = true;
			this.buttonOk.CanFocus = true;
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.UseUnderline = true;
			this.buttonOk.Add(this.BuildButtonContent("gtk-save", Mono.Unix.Catalog.GetString("_Save")));
			this.AddActionWidget(this.buttonOk, Gtk.ResponseType.Ok);
			Gtk.ButtonBox.ButtonBoxChild okChild = (Gtk.ButtonBox.ButtonBoxChild)actionArea[this.buttonOk];
			okChild.Position = 1;
			okChild.Expand = false;
			okChild.Fill = false;

			if (this.Child != null)
			{
				this.Child.ShowAll();
			}
			// The default size is set before showing, and because Build ends with Show, the dialog
			// is visible as soon as it is constructed.
			this.DefaultWidth = 314;
			this.DefaultHeight = 203;
			this.Show();
		}

		/// <summary>
		/// Same icon-and-label button face as the list control uses, where UseUnderline turns the
		/// underscore in "_Cancel" and "_Save" into a keyboard mnemonic.
		/// </summary>
		private Gtk.Alignment BuildButtonContent(string iconName, string text)
		{
			Gtk.Alignment alignment = new Gtk.Alignment(0.5f, 0.5f, 0f, 0f);
			Gtk.HBox box = new Gtk.HBox();
			box.Spacing = 2;
			Gtk.Image image = new Gtk.Image();
			image.Pixbuf = Stetic.IconLoader.LoadIcon(this, iconName, Gtk.IconSize.Menu, 16);
			box.Add(image);
			Gtk.Label label = new Gtk.Label();
			label.LabelProp = text;
			label.UseUnderline = true;
			box.Add(label);
			alignment.Add(box);
			return alignment;
		}
		#endregion
	}
}
