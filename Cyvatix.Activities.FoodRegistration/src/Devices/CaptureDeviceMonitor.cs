using System;
using System.Collections.Generic;
using System.IO;

namespace Cyvatix.Activities.FoodRegistration.Devices
{
	/// <summary>
	/// A video capture device of this machine.
	/// </summary>
	public class CaptureDevice
	{
		public CaptureDevice (string name, string devicePath)
		{
			Name = name;
			DevicePath = devicePath;
		}

		public string Name { get; private set; }
		public string DevicePath { get; private set; }
	}

	public class DeviceEventArgs : EventArgs
	{
		public DeviceEventArgs (string name, string devicePath)
		{
			Name = name;
			DevicePath = devicePath;
		}

		public string Name { get; private set; }
		public string DevicePath { get; private set; }
	}

	/// <summary>
	/// Lists the video capture devices, /dev/video*, named as video4linux names them. It does not
	/// watch for devices being plugged in or out, so DeviceAdded and DeviceRemoved are never raised
	/// and the list is refreshed by hand.
	/// </summary>
	public class CaptureDeviceMonitor : IDisposable
	{
		private static CaptureDeviceMonitor instance;

		public static CaptureDeviceMonitor Instance {
			get {
				if (instance == null)
					instance = new CaptureDeviceMonitor ();
				return instance;
			}
		}

		public event EventHandler<DeviceEventArgs> DeviceAdded;
		public event EventHandler<DeviceEventArgs> DeviceRemoved;

		public bool SupportsAutoRefresh {
			get { return false; }
		}

		public IEnumerable<CaptureDevice> Devices {
			get {
				List<string> paths = new List<string> (Directory.GetFiles ("/dev", "video*"));
				paths.Sort ();
				foreach (string path in paths) {
					string nameFile = "/sys/class/video4linux/" + System.IO.Path.GetFileName (path) + "/name";
					string name = File.Exists (nameFile) ? File.ReadAllText (nameFile).Trim () : System.IO.Path.GetFileName (path);
					yield return new CaptureDevice (name, path);
				}
			}
		}

		public void Dispose ()
		{
			DeviceAdded = null;
			DeviceRemoved = null;
			instance = null;
		}
	}
}
