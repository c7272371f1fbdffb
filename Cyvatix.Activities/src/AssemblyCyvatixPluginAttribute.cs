namespace Cyvatix.Activities
{
	using System;
	
	/// <summary>
	/// Assembly attribute required for all activity plug-ins.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly, Inherited = false)]
	public class AssemblyCyvatixPluginAttribute : Attribute
	{
		private Version version;
		
		public AssemblyCyvatixPluginAttribute(string version)
		{
			// Parsed eagerly, so a malformed version string fails when the attribute is read, for
			// example "1.2" gives Version 1.2.
			this.version = new Version(version);
		}
		
		public Version Version
		{
			get{ return version;}
		}
	}
}
