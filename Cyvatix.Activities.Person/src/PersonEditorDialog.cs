/*
 * Shows a modal dialog that loads a Person into entry, calendar, combo and spin widgets and writes
 * them back on Save. SetDetails must run before Save is clicked, because it sets the Person that
 * OnSaveClicked writes to and saves. The Save button both runs that handler and gives
 * ResponseType.Accept, while Cancel only responds. Each row is a left-aligned, translated caption
 * beside its widget in a seven-row, two-column table.
 */
using System;
using Gtk;
using Mono.Unix;

namespace Cyvatix.Activities.Person
{
	/// <summary>
	/// Edits a user's profile. Save writes the values into the Person given to SetDetails, saves it
	/// and ends the dialog with ResponseType.Accept; Cancel leaves the Person as it was.
	/// </summary>
	public class PersonEditorDialog : Dialog
	{
		private BusinessLogic.Person person;
		private Entry fullNameEntry = new Entry ();
		private Entry userNameEntry = new Entry ();
		private Calendar birthDateCalendar = new Calendar ();
		private ComboBox genderCombobox = ComboBox.NewText ();
		/// <summary>
		/// GTK clamps a spin button's value to its range, so a stored height above 300 shows as 300
		/// and is saved back as 300. The same holds for weight above 10000 and activity factor
		/// above 10.
		/// </summary>
		private SpinButton heightSpinbutton = new SpinButton (0, 300, 1);
		private SpinButton weightSpinbutton = new SpinButton (0, 10000, 1);
		private SpinButton activityFactorSpinbutton = new SpinButton (0, 10, 0.1);
		private Table table = new Table (7, 2, false);

		public PersonEditorDialog ()
		{
			Title = Catalog.GetString ("Edit user profile");
			Modal = true;
			// The texts follow the order of the Gender enum: Male = 0, Female = 1.
			genderCombobox.AppendText (Catalog.GetString ("Male"));
			genderCombobox.AppendText (Catalog.GetString ("Female"));
			heightSpinbutton.Digits = 2;
			weightSpinbutton.Digits = 1;
			activityFactorSpinbutton.Digits = 2;
			table.RowSpacing = 6;
			table.ColumnSpacing = 6;
			AddRow (0, "Full name:", fullNameEntry);
			AddRow (1, "User name:", userNameEntry);
			AddRow (2, "Date of birth:", birthDateCalendar);
			AddRow (3, "Gender:", genderCombobox);
			AddRow (4, "Height:", heightSpinbutton);
			AddRow (5, "Weight (kg):", weightSpinbutton);
			AddRow (6, "Activity factor:", activityFactorSpinbutton);
			VBox.PackStart (table, true, true, 6);
			AddButton (Stock.Cancel, ResponseType.Cancel);
			Widget saveButton = AddButton (Stock.Save, ResponseType.Accept);
			((Button)saveButton).Clicked += OnSaveClicked;
			ShowAll ();
		}

		public void SetDetails (BusinessLogic.Person person)
		{
			this.person = person;
			fullNameEntry.Text = person.FullName ?? string.Empty;
			userNameEntry.Text = person.UserName ?? string.Empty;
			birthDateCalendar.Date = person.BirthDate;
			// The enum value is used as the row index, so Female (1) selects the second text
			// appended in the constructor.
			genderCombobox.Active = (int)person.Gender;
			heightSpinbutton.Value = person.Height;
			weightSpinbutton.Value = person.Weight;
			activityFactorSpinbutton.Value = person.ActivityFactor;
		}

		private void OnSaveClicked (object sender, EventArgs e)
		{
			// Empty entries are saved as empty strings, so a name that was null comes back as an
			// empty string.
			person.FullName = fullNameEntry.Text;
			person.UserName = userNameEntry.Text;
			person.BirthDate = birthDateCalendar.Date;
			person.Gender = (BusinessLogic.Gender)genderCombobox.Active;
			person.Height = heightSpinbutton.Value;
			person.Weight = weightSpinbutton.Value;
			person.ActivityFactor = activityFactorSpinbutton.Value;
			person.Save ();
		}

		private void AddRow (uint row, string caption, Widget widget)
		{
			Label label = new Label (Catalog.GetString (caption));
			label.Xalign = 0F;
			// The caption column only fills its cell, while the widget column keeps the default
			// attach options and so takes any spare width.
			table.Attach (label, 0, 1, row, row + 1, AttachOptions.Fill, AttachOptions.Fill, 0, 0);
			table.Attach (widget, 1, 2, row, row + 1);
		}
	}
}
