namespace Sage.EstUserAccountControl.PathChecker
{
	using System;
	using System.Text;
	using System.IO;

	/// <summary>
	/// Wraps a path string with validation and helper queries. Equality ignores case, so two paths
	/// differing only in letter case compare equal.
	/// </summary>
	public class PathString
	{
		const int m_maxCharsShortenedPath = 20;

		private string m_path;

		// -- construction --

		public PathString(string path)
		{
			// Throws on null, empty or separator-less input, so a constructed instance always
			// holds a path containing a separator.
			SetPath(path);
		}

		public PathString(PathString ps)
		{
			SetPath(ps.Path);
		}

		/// <summary>
		/// Leaves the path null; instance methods that read it through Contains will throw until
		/// SetPath succeeds.
		/// </summary>
		public PathString()
		{
		}

		// --- operators ---

		public static implicit operator PathString(string path)
		{
			return new PathString(path);
		}

		public static bool operator ==(PathString path1, PathString path2)
		{
			// Catches both-null and same-instance first, so the null checks below only see one
			// null side.
			if (object.ReferenceEquals(path1, path2))
			{
				return true;
			}

			if (object.ReferenceEquals(path1, null) || object.ReferenceEquals(path2, null))
			{
				return false;
			}

			return path1.Equals(path2);
		}

		public static bool operator !=(PathString path1, PathString path2)
		{
			return !(path1 == path2);
		}

		// --- public static methods ---

		public static bool IsPervasiveDatabase(string fullPath)
		{
			try
			{
				// The constructor throws on paths without a separator, which this overload turns
				// into false.
				return IsPervasiveDatabase(new PathString(fullPath));
			}
			catch
			{
				return false;
			}
		}

		public static bool IsPervasiveDatabase(PathString ps)
		{
			// Case-insensitive substring match anywhere in the path, so a folder such as
			// "C:\xpvdata\" also matches.
			return (ps != null) && ps.Contains("PVData");
		}

		// --- public methods ---

		public string Path
		{
			get { return m_path; }
		}


		public void SetPath(string path)
		{
			// Empty strings are rejected with ArgumentNullException as well, not
			// ArgumentException.
			if (string.IsNullOrEmpty(path))
			{
				throw new ArgumentNullException("path", Strings.NullPath);
			}
			else
			{
				validatePath(path);
				// Stored without its trailing slash, so "C:\Jobs\" and "C:\Jobs" give equal
				// instances.
				m_path = Sage.IO.PathUtils.StripTrailingSlash(path);
			}
		}

		public bool TrySetPath(string path)
		{
			try
			{
				SetPath(path);
				return true;
			}
			catch
			{
				return false;
			}
		}

		void validatePath(string path)
		{
			if (!ContainsPathSeparator(path))
			{
				throw new InvalidOperationException(string.Format(Strings.NoDirectory, path));
			}
			// Called for the exceptions they throw on malformed paths; a full path of MaxPath
			// characters or more is too long (Mono does not throw for it).
			if (System.IO.Path.GetFullPath(path).Length >= Sage.IO.PathUtils.MaxPath)
				throw new PathTooLongException();
			System.IO.Path.GetFileName(path);
		}


		public static bool HasInvalidCharacters(string path)
		{
			if (HasInvalidPathCharacters(path))
			{
				return true;
			}

			if (HasInvalidFilenameCharacters(path))
			{
				return true;
			}

			return false;
		}

		public static bool HasInvalidPathCharacters(string path)
		{
			if(string.IsNullOrEmpty(path))
			{
				return false;
			}

			// This checks for chars in the path that may not belong in the path's directory.
			//   Uses GetAbsoluteDirectory to retrieve directory path.
			path = GetAbsoluteDirectory(path);
			if(string.IsNullOrEmpty(path))
			{
				return false;
			}

			char[] invalidChars = System.IO.Path.GetInvalidPathChars();			
			// Only the directory part is checked, so invalid characters that survive only in the
			// file name are left to HasInvalidFilenameCharacters.
			return !(path.IndexOfAny(invalidChars) == -1);
		}

		public static bool HasInvalidFilenameCharacters(string path)
		{
			if(string.IsNullOrEmpty(path))
			{
				return false;
			}

			// This checks for chars in the path that may not belong in the file name.
			//   Uses GetFileName to retrieve filename.
			string filename = GetFileName(path);
			if(string.IsNullOrEmpty(filename))
			{
				return false;
			}

			// first look for chars that may not belong in the file name
			char[] invalidChars = System.IO.Path.GetInvalidFileNameChars();			
			return !(filename.IndexOfAny(invalidChars) == -1);
		}

		public static string GetInvalidFileNameString()
        {			
			StringBuilder returnString = new StringBuilder();

			foreach (char c in System.IO.Path.GetInvalidFileNameChars())
			{
				// Control characters are dropped so the result can be shown to the user in a
				// message.
				if (!char.IsControl(c))
				{
					returnString.Append(c.ToString());
				}
			}
			
			return returnString.ToString();			
		}

		public static string GetInvalidPathString()
        {			
			StringBuilder returnString = new StringBuilder();

			foreach (char c in System.IO.Path.GetInvalidPathChars())
			{
				if (!char.IsControl(c))
				{
					returnString.Append(c.ToString());
				}
			}
			
			return returnString.ToString();			
		}

		public static bool ValidateFilename(string path)
		{
			// Runs before the empty check, which is harmless because it returns false for empty
			// input.
			if (HasInvalidFilenameCharacters(path))
			{
				return false;
			}

			// first check to see if the path is empty
			if (string.IsNullOrEmpty(path))
			{
				return false;
			}

			// in the path has anything in it, get the filename and check
			//  to see if it is has stuff or not.
			string filename = GetFileName(path);
			if (string.IsNullOrEmpty(filename))
			{
				return false;
			}

			// Strips separators so a name made only of slashes counts as no file name.
			filename = filename.Replace(System.IO.Path.DirectorySeparatorChar.ToString(), "");
			filename = filename.Replace(System.IO.Path.AltDirectorySeparatorChar.ToString(), "");

			return !string.IsNullOrEmpty(filename);
		}


		public bool Contains(string value)
		{
			int nIndex = 0;
			return Contains(value, out nIndex);
		}

		public bool Contains(string value, out int index)
		{
			// m_path must be set; an instance built with the default constructor throws here.
			index = m_path.IndexOf(value, StringComparison.InvariantCultureIgnoreCase);
			return !(index == -1);
		}

		public bool Exists()
		{
			return Exists(Path);
		}

		public static bool Exists(string path)
		{
			return IsFile(path, true) || IsDirectory(path, true);
		}

		public bool IsFile()
		{
			return IsFile(Path, true);
		}

		/// <summary>
		/// Determines if a given path is a file.
		/// </summary>
		/// <remarks>
		/// The path may or may not exist.  If the mustExist flag
		/// is true, then the item must exist.  See IsDirectory for a more
		/// thorough discussion on path existence.
		/// </remarks>
		internal static bool IsFile(string path, bool mustExist)
		{
			if ( string.IsNullOrEmpty(path) )
			{
				return false;
			}

			if (File.Exists(path))
			{
				return true;
			}
			else if (mustExist)
			{
				return false;
			}
			else 
			{
				// When the path need not exist, having an extension is taken to mean it names a
				// file; "C:\a.b\" counts as a file too.
				return HasFileExtension(path);
			}
		}
		
		public bool IsDirectory()
		{
			return IsDirectory(Path, true);
		}

		/// <summary>
		/// Determines if a path is a directory.
		/// </summary>
		/// <remarks>
		/// If the path has no file extension, then it is assumed to be
		/// a directory.  However, the directory may not exist.  If the
		/// mustExist flag is true, then the directory must also exist.
		/// </remarks>
		internal static bool IsDirectory(string path, bool mustExist)
		{
			if ( string.IsNullOrEmpty(path) )
			{
				return false;
			}

			if ( Directory.Exists(path) )
			{
				return true;
			}
			else if (mustExist)
			{
				return false;
			}
			else
			{
				// A missing path without an extension is taken to be a directory.
				return !HasFileExtension(path);
			}
		}

		public bool ContainsPathSeparator()
		{
			return ContainsPathSeparator(Path);
		}

		internal static bool ContainsPathSeparator(string path)
		{
			return !(ReverseFindPathSeparator(path) == -1);
		}
		
		internal static int ReverseFindPathSeparator(string path)
		{
			char[] chArr = new char[] {System.IO.Path.AltDirectorySeparatorChar,
									   System.IO.Path.DirectorySeparatorChar,
									   System.IO.Path.VolumeSeparatorChar};

			int iPos = ReverseFind(path, chArr);

			// A colon counts as a separator only at index 1, as in "C:"; elsewhere, such as in
			// "a:b", it is ignored and -1 is returned.
			if ( iPos != -1 
				&& iPos != 1
				&& path[iPos] == ':')
			{
				return -1;
			}

			return iPos;
		}
		
		internal static int ReverseFind(string path, char[] chArr)
		{
			if ( string.IsNullOrEmpty(path) )
			{
				return -1;
			}
			else if ( Sage.IO.PathUtils.IsRoot(path) )
			{
				 // For a root such as "C:\" the last character is reported as the separator.
				 return path.Length - 1;
			}
			else
			{
				for (int i = path.Length - 1; i >= 0; i--)
				{
					foreach (char ch in chArr)
					{
						if (path[i] == ch)
						{
							return i;
						}
					}
				}

				return -1;
			}
		}
		
		public bool HasFilename()
		{
			return HasFilename(Path);
		}

		public static bool HasFilename(string path)
		{
			return !string.IsNullOrEmpty(GetFileName(path));
		}

		/// <summary>
		/// Retrieves the filename (with extension) from the current path.
		/// </summary>
		public string GetFileName()
		{
			return GetFileName(Path);
		}

		/// <summary>
		/// Retrieves the filename (with extension) from the given file path.
		/// </summary>
		internal static string GetFileName(string path)
		{
			return Sage.IO.PathUtils.GetFileName(path);
		}	

		/// <summary>
		/// Retrieves the folder name from the current path.
		/// </summary>
		public string GetFolderName()
		{
			return GetFolderName(Path);
		}

		/// <summary>
		/// Retrieves the folder name from the given file path.
		/// </summary>
		internal static string GetFolderName(string path)
		{
			return Sage.IO.PathUtils.GetFolderName(path);
		}
		
		/// <summary>
		/// Returns the directory of the current path.
		/// </summary>
		public string GetDirectory()
		{
			return GetDirectory(Path);
		}

		/// <summary>
		/// Gets the directory of the given path
		/// </summary>
		internal static string GetDirectory(string path)
		{
			return Sage.IO.PathUtils.GetDirectoryName(path);
		}

		/// <summary>
		/// Takes a certain file path, makes sure it is correct, then pulls the directory out
		/// </summary>
		/// <returns></returns>
		public string GetAbsoluteDirectory()
		{
			return GetAbsoluteDirectory(Path);
		}

		/// <summary>
		/// Gets the directory of the given path after getting the full path of the given file
		/// </summary>
		internal static string GetAbsoluteDirectory(string path)
		{
			return Sage.IO.PathUtils.GetAbsoluteDirectoryName(path);
		}

		public bool IsEmpty()
		{
			return string.IsNullOrEmpty(Path);
		}

		/// <summary>
		/// Checks to see if the path is in the following format:
		/// [drive letter]:\...
		/// Assumes so if drive letter exists, otherwise it just returns an empty string.
		/// </summary>
		/// <returns>returns empty string if path does not contain a drive specification</returns>
		public string GetDriveLetter()
		{
			return GetDriveLetter(Path);
		}

		public static string GetDriveLetter(string path)
		{
			if ( !string.IsNullOrEmpty(path) 
				&& path.Length > 1 
				&& path[1] == System.IO.Path.VolumeSeparatorChar)
			{
				return path[0].ToString();
			}
			else 
			{
				return string.Empty;
			}
		}
		
		public bool HasFileExtension()
		{
			return HasFileExtension(Path);
		}

		public static bool HasFileExtension(string path)
		{
			try 
			{
				return System.IO.Path.HasExtension(path);
			}
			catch
			{
				return false;
			}
		}

		public string GetFileExtension()
		{
			return GetFileExtension(Path);
		}

		public static string GetFileExtension(string path)
		{
			try
			{
				return System.IO.Path.GetExtension(path);
			}
			catch
			{
				return string.Empty;
			}
		}

		public void KillFilename()
		{
			string filename = this.GetFileName();
			if (!string.IsNullOrEmpty(filename))
			{
				// Removes the file name from the end; the trailing separator left behind is
				// stripped next.
				string strippedPath = Path.Substring(0, Path.Length - filename.Length);
				strippedPath = Sage.IO.PathUtils.StripTrailingSlash(strippedPath);
				
				m_path = Sage.IO.PathUtils.Normalize(strippedPath);
			}
		}

		public bool IsRoot()
		{
			if(string.IsNullOrEmpty(Path))
			{
				return false;
			}

			return Sage.IO.PathUtils.IsRoot(Path);
		}

		public void AddTrailingSeparator()
		{
			m_path = AddTrailingSeparator(Path);
		}

		public static string AddTrailingSeparator(string path)
		{
			if ( string.IsNullOrEmpty(path) )
			{
				return string.Empty;
			}

			Sage.IO.PathUtils.AddTrailingSeparator(ref path);
			path =  Sage.IO.PathUtils.Normalize(path);
			return path;
		}

		public void StripTrailingSeparator()
		{
			m_path = StripTrailingSeparator(Path);
		}

		public static string StripTrailingSeparator(string path)
		{
			if ( string.IsNullOrEmpty(path) )
			{
				return string.Empty;
			}

			path = Sage.IO.PathUtils.Normalize(Sage.IO.PathUtils.StripTrailingSlash(path));
			return path;
		}

		/// <summary>
		/// Appends the given path to the current path.
		/// </summary>
		public void Append(string path)
		{
			if(!string.IsNullOrEmpty(path))
			{
				// If the appended path is rooted, Path.Combine discards the current path and
				// returns the appended one.
				m_path = System.IO.Path.Combine(m_path, path);
			}
		}

		/// <summary>
		/// Changes the file extension to the new extension provided on the current path.
		/// </summary>
		public void ChangeFileExtension(string extension)
		{
			if(!string.IsNullOrEmpty(extension))
			{
				m_path = System.IO.Path.ChangeExtension(Path, extension);
			}
		}
		
		// --- Object overrides ---

		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}

			PathString ps = obj as PathString;
			// Compares case-insensitively in the current culture, as GetHashCode hashes.
			return (ps != null) && string.Compare(Path, ps.Path, true, System.Globalization.CultureInfo.CurrentCulture) == 0;
		}
	
		public override int GetHashCode()
		{
			// Throws ArgumentNullException when the path was never set.
			return StringComparer.CurrentCultureIgnoreCase.GetHashCode(Path);
		}

		public string ConvertToShortPath()
		{
			return ConvertToShortPath( Path );
		}

		public static string ConvertToShortPath(string path)
		{
			return ConvertToShortPath( path, m_maxCharsShortenedPath );
		}

		public static string ConvertToShortPath(string path, int maxChars)
		{
			if ( string.IsNullOrEmpty(path) )
			{
				return string.Empty;
			}

			// Reserves five characters for the "..." marker and its two added separators. With the
			// default of 20, paths up to 15 characters come back unchanged.
			maxChars -= 5;
			if ( path.Length <= maxChars )
			{
				return path;
			}
			else 
			{
				string pathStart;
				string pathEnd;

				if ( HasFilename(path) )
				{
					string filename = GetFileName(path);
					// With maxChars 15 and a file name of 10 characters, five leading characters
					// are kept; none when the file name is longer than maxChars.
					pathStart = path.Substring(0, Math.Max(0, maxChars - filename.Length));
					pathEnd = filename;
				}
				else 
				{
					// Keeps the last 20 characters as the tail, and as much of the start as the
					// maximum leaves (none with the default maximum).
					pathStart = path.Substring(0, Math.Max(0, maxChars - m_maxCharsShortenedPath));
					pathEnd = path.Substring(path.Length - m_maxCharsShortenedPath);
				}

				if ( !pathStart.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()) )
				{
					pathStart += System.IO.Path.DirectorySeparatorChar.ToString();
				}
				if ( !pathEnd.StartsWith(System.IO.Path.DirectorySeparatorChar.ToString()) )
				{
					pathEnd = System.IO.Path.DirectorySeparatorChar.ToString() + pathEnd;
				}

				return string.Format("{0}...{1}", pathStart, pathEnd);
			}
		}

		public override string ToString()
		{
			if (string.IsNullOrEmpty(Path))
			{
				return string.Format("Current Path is undefined");
			}
			else
			{
				return string.Format("Current Path = '{0}'", Path);
			}
		}
	}
}
