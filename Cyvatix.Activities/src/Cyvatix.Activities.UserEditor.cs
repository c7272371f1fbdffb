/*
 * Gives the UserEditor bin its name, shows any child it holds and leaves the editor itself hidden.
 */
namespace Cyvatix.Activities {
	public partial class UserEditor {
		protected virtual void Build ()
		{
			Stetic.Gui.Initialize(this);
			Stetic.BinContainer.Attach(this);
			this.Name = "Cyvatix.Activities.UserEditor";
			if (this.Child != null) {
				this.Child.ShowAll();
			}
			this.Hide();
		}
	}
}
