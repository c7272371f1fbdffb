// Stand-in for the ZBar webcam bar-code scanner widget, which drives a video device and has no
// C# binding that a registry serves. It holds only what the food registration calls: Open reads
// the device path as a text stream, one scanned symbol a line ("EAN13 5701234567890"), and raises
// BarScanned on the GTK thread, each code once until ResetLastItemScanned. No video is shown.
using System;
using System.Collections.Generic;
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
		// One reader runs per device until its stream ends, so that no reader left blocked from an
		// earlier Open takes a line. It hands each line to the scanner that has the device open
		// when the line is handled, and drops it when none has.
		private class Reader
		{
			public Scanner Scanner;
		}

		private static readonly Dictionary<string, Reader> readers = new Dictionary<string, Reader> ();
		private Reader source;
		private string lastScanned;

		public event EventHandler<BarScannedArgs> BarScanned;
		public event EventHandler Stopped;
		public event EventHandler<ErrorEventArgs> Error;

		public bool Mute { get; set; }
		public bool Flip { get; set; }

		public void Open (string devicePath)
		{
			Close ();
			lock (readers) {
				if (!readers.TryGetValue (devicePath, out source)) {
					Reader reader = source = readers [devicePath] = new Reader ();
					Thread thread = new Thread (delegate () { Read (devicePath, reader); });
					thread.IsBackground = true;
					thread.Start ();
				}
			}
			source.Scanner = this;
		}

		public void Close ()
		{
			if (source != null && source.Scanner == this)
				source.Scanner = null;
			source = null;
		}

		public void ResetLastItemScanned ()
		{
			lastScanned = null;
		}

		private static void Read (string devicePath, Reader reader)
		{
			try {
				using (StreamReader input = new StreamReader (new FileStream (devicePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))) {
					string line;
					while ((line = input.ReadLine ()) != null) {
						string scanned = line;
						OnGtkThread (reader, delegate (Scanner scanner) { scanner.Scan (scanned); });
					}
				}
				Ended (devicePath, reader, delegate (Scanner scanner) {
					if (scanner.Stopped != null)
						scanner.Stopped (scanner, EventArgs.Empty);
				});
			} catch (Exception e) {
				Ended (devicePath, reader, delegate (Scanner scanner) { scanner.RaiseError (e.Message); });
			}
		}

		private static void Ended (string devicePath, Reader reader, System.Action<Scanner> action)
		{
			lock (readers)
				readers.Remove (devicePath);
			OnGtkThread (reader, action);
		}

		private static void OnGtkThread (Reader reader, System.Action<Scanner> action)
		{
			Gtk.Application.Invoke (delegate {
				if (reader.Scanner != null)
					action (reader.Scanner);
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
