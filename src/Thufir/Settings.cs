using System;
using System.IO;
using System.Collections.Specialized;
using System.Windows.Forms;

namespace Thufir
{
	public class Settings : IDisposable
	{
		private NameValueCollection data;
		private string myFile;

		public Settings( string name )
		{
			// The path is the executable's full path with the name and ".ini" appended, e.g.
			// "app.exe" + "ignorewords" gives "app.exeignorewords.ini".
			myFile = Application.ExecutablePath + name + ".ini";
			data = new NameValueCollection();
			if (File.Exists(myFile))
			{
				// The file is closed also when a line fails to parse.
				using (StreamReader myReader = File.OpenText(myFile))
				{
					// The first line holds the entry count, and exactly that many "key=value" lines
					// are read after it.
					int count = Convert.ToInt32(myReader.ReadLine().Trim());
					while ( count-- > 0 )
					{
						string s = myReader.ReadLine();
						// Each line is split at its first '=', so a value may contain '=' but a key
						// cannot. A line with no '=' throws.
						data[ s.Substring( 0, s.IndexOf( "=" ) ) ] = s.Substring( s.IndexOf( "=" ) + 1 );
					}
				}
			}
		}

		public void save()
		{
			StreamWriter myWriter = File.CreateText( myFile );
			// The count goes first because the constructor uses it to know how many lines to read.
			myWriter.WriteLine( this.data.Count );
			foreach ( string k in data.Keys )
			{
				myWriter.WriteLine( k + "=" + data[k] );
			}
			myWriter.Close();
		}

		/// <summary>
		/// Implementation for the IDisposable interface.
		/// </summary>
		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( this );
		}


		/// <summary>
		/// Dispose data members.
		/// </summary>
		/// <param name="disposing">Whether this instance should be disposed.</param>
		protected void Dispose( bool disposing )
		{
			// A second Dispose finds the data already saved and released.
			if ( this.data == null ) return;
			// Save our data to file.
			save();

			// We just set the reference to null.
			this.data = null;
		}

		~Settings()
		{
			// Saving also runs from the finalizer, so the file is written even without an explicit
			// Dispose call.
			Dispose( false );
		}

		public string this[string key]
		{
			// A missing key reads as "", so callers test for "" to mean absent.
			get { string s = data[key]; if ( s == null ) s = ""; return s; }
			set { data[key] = value; }
		}

		public string[] GetValues( string key )
		{
			if ( data.GetValues( key ) == null ) return new string[0];
			// The indexer joins all the values stored under the key with commas, so all of them are
			// split on commas.
			return data[ key ].Split( new char[1] { ',' } );
		}

		public void Add( string key, string value )
		{
			data.Add( key, value );
		}

	}
}
