/*
 * Attaches a display name, a sub-activity flag and an optional icon resource name to a class;
 * GetIcon turns the stored name into a Pixbuf loaded from an assembly the caller supplies.
 */
using System;
using Gdk;

namespace Cyvatix.Activities
{
	
	[AttributeUsage(AttributeTargets.Class, Inherited=false)]
	public class CyvatixActivityAttribute 
		: Attribute
	{
		private string name;
		private bool subActivity;
		private string icon;
		
		public CyvatixActivityAttribute(string name)
		{
			this.name = name;
			this.subActivity=false;
		}
		public CyvatixActivityAttribute(string name, bool subActivity)
		{
			this.name = name;
			this.subActivity=subActivity;
		}
		public CyvatixActivityAttribute(string name, bool subActivity, string icon)
		{
			this.name = name;
			this.subActivity=subActivity;
			this.icon = icon;
		}
		
		public string Name
		{
			get { return name; }
		}
		public bool IsSubActivity
		{
			get { return subActivity;}
		}
		/// <summary>
		/// The icon name is looked up as a resource of the given assembly; when no icon was set,
		/// null is returned without touching the assembly.
		/// </summary>
		public Pixbuf GetIcon(System.Reflection.Assembly assembly)
		{
			if(icon==null)
				return null;
			return new Pixbuf(assembly, this.icon);
		}
	}
}
