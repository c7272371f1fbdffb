using System;
using Cyvatix.BusinessLogic;

namespace Cyvatix.Activities.RegisterExercise
{
	[System.ComponentModel.ToolboxItem(true)]
	[CyvatixActivity("Register exercise", true, "Exercise.png")]
	public partial class RegisterExerciseDialog : Gtk.Dialog, IActivity
	{
		private IOwner owner;
        private Exercise exercise;
		private ChooseSportsActivity sportsChooser = new ChooseSportsActivity();

        public RegisterExerciseDialog()
		{
			this.Build();
            this.Shown += new EventHandler(HandleShown);
			vbChooseSport.Add (sportsChooser);
			sportsChooser.Show ();
			sportsChooser.SportsActivityChanged += new EventHandler(HandleSportsActivityChanged);
			this.btSaveExercise.Sensitive=false;
		}
		
		void HandleSportsActivityChanged (object sender, EventArgs e)
		{
			// Save needs a signed-in user as well as the picked activity.
			this.CheckUser();
		}	

		void HandleShown (object sender, EventArgs e)
		{
			// The sign-in check runs on Shown rather than in the constructor, because owner is
			// only set later by Register.
			this.CheckUser();
		}

        /*
         * Implementation of IActivity
         */

		public void Register(IOwner owner)
		{
			this.owner = owner;
			owner.CurrentUserChanged += new EventHandler<PersonEventArgs>(HandleCurrentUserChanged);
		}

		void HandleCurrentUserChanged(object sender, PersonEventArgs e)
		{
			this.CheckUser();
		}

		void CheckUser()
		{
			// Throws NullReferenceException if the dialog is shown, the user changes or an activity
			// is picked before Register or after Unregister, since owner is null then.
			if (owner.CurrentUser == null || sportsChooser.SportsActivity == null)
				this.btSaveExercise.Sensitive = false;
			else
				this.btSaveExercise.Sensitive = true;
		}

		public void Unregister()
		{
			// A new delegate over the same target and method compares equal, so this removes the
			// handler added in Register.
			owner.CurrentUserChanged -= new EventHandler<PersonEventArgs>(HandleCurrentUserChanged);
			// After this, CheckUser and Save would dereference a null owner.
			owner = null;
		}


		protected virtual void OnBtSaveExerciseClicked (object sender, System.EventArgs e)
		{
			// Minutes can be 60, giving for example 1 h 60 min, which TimeSpan normalises to
			// 2:00:00.
			TimeSpan duration = new TimeSpan((int)this.spbtHours.Value, (int)this.spbtMinutes.Value, 0);
			// Save is only enabled with a signed-in user and a picked activity.
			exercise = new Exercise(this.sportsChooser.SportsActivity, duration, owner.CurrentUser, this.calDatePerformed.Date);
			exercise.Save();
		}

		protected virtual void OnBtCancelClicked (object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Null until Save has been clicked at least once; each later save replaces it with a new
		/// Exercise.
		/// </summary>
		public Exercise Exercise 
		{
			get	{
				return this.exercise;
			}
		}
		
		public Gtk.Widget Widget {
			get {
				// The dialog itself is the widget an IActivity host embeds or shows.
				return this;
			}
		}

	}
}
