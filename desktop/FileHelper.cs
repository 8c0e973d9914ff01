/*
 * Gives a path for the named file inside the local application data folder, creating that folder
 * if missing.
 */
using System;
using System.IO;

namespace OptometryGuidelines
{
	public class FileHelper : IFileHelper
	{
		public string GetLocalFilePath (string filename)
		{
			return Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), filename);
		}
	}
}
