// Stand-in for the ZBar webcam bar-code scanner widget, which drives a video device and has no
// C# binding that a registry serves. It holds only what the food registration calls: Open reads
// the device path as a text stream, one scanned symbol a line ("EAN13 5701234567890"), and raises
// BarScanned on the GTK thread, each code once until ResetLastItemScanned. No video is shown.
using System;
using System.IO;
using System.Threading;

namespace ZBar
{
	public enum SymbolType
	{
		EAN8,
		UPCE,
		ISBN10,
		UPCA,
		EAN13,
		ISBN13,
		I25,
		CODE39,
		PDF417,
		CODE128
	}

	public class Symbol
	{
		public Symbol (SymbolType type, string data)
		{
			Type = type;
			Data = data;
		}

		public SymbolType Type { get; private set; }
		public string Data { get; private set; }
	}

	public class BarScannedArgs : EventArgs
	{
		public BarScannedArgs (Symbol symbol)
		{
			Symbol = symbol;
		}

		public Symbol Symbol { get; private set; }
	}

	public class ErrorEventArgs : EventArgs
	{
		public ErrorEventArgs (string message)
		{
			Message = message;
		}

		public string Message { get; private set; }
	}

	public class Scanner : Gtk.DrawingArea
	{
		// Each Open starts a new reading; lines of an earlier one are dropped.
		private volatile int reading;
		private string lastScanned;

		public event EventHandler<BarScannedArgs> BarScanned;
		public event EventHandler Stopped;
		public event EventHandler<ErrorEventArgs> Error;

		public bool Mute { get; set; }
		public bool Flip { get; set; }

		public void Open (string devicePath)
		{
			Close ();
			int current = reading;
			Thread reader = new Thread (delegate () { Read (devicePath, current); });
			reader.IsBackground = true;
			reader.Start ();
		}

		public void Close ()
		{
			reading++;
		}

		public void ResetLastItemScanned ()
		{
			lastScanned = null;
		}

		private void Read (string devicePath, int current)
		{
			try {
				using (StreamReader input = new StreamReader (devicePath)) {
					string line;
					while ((line = input.ReadLine ()) != null && current == reading) {
						string scanned = line;
						OnGtkThread (current, delegate { Scan (scanned); });
					}
				}
				OnGtkThread (current, delegate {
					if (Stopped != null)
						Stopped (this, EventArgs.Empty);
				});
			} catch (Exception e) {
				OnGtkThread (current, delegate { RaiseError (e.Message); });
			}
		}

		private void OnGtkThread (int current, System.Action action)
		{
			Gtk.Application.Invoke (delegate {
				if (current == reading)
					action ();
			});
		}

		private void Scan (string line)
		{
			string[] parts = line.Trim ().Split (new char[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length == 0)
				return;
			SymbolType type;
			if (parts.Length < 2 || !Enum.TryParse<SymbolType> (parts [0], true, out type)) {
				RaiseError ("Not a symbol: " + line);
				return;
			}
			if (parts [1] == lastScanned)
				return;
			lastScanned = parts [1];
			if (BarScanned != null)
				BarScanned (this, new BarScannedArgs (new Symbol (type, parts [1])));
		}

		private void RaiseError (string message)
		{
			if (Error != null)
				Error (this, new ErrorEventArgs (message));
		}
	}
}
