using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography;

namespace AlreRel
{
	/// <summary>
	/// This is a simple class that uses System.Security.Cryptography methods to compute 
	/// the MD5 hash value for any given string, file, or array of bytes. 
	/// The resultant hash value returned is a hexadecimal formatted string.
	/// </summary>
	public sealed class DTHasher
	{
		/// <summary>
		/// Private so the class cannot be instantiated; all members are static.
		/// </summary>
		private DTHasher()
		{
			// As the class only contains static 
			// methods, we don't need a constructor.
		}

		/// <summary>
		/// Converts the given string into an equivalent array of bytes.
		/// </summary>
		/// <param name="data">The string to convert.</param>
		/// <returns>The converted array of bytes.</returns>
		private static Byte[] ConvertStringToByteArray(String data)
		{
			// UnicodeEncoding is UTF-16 little-endian, so a string hashes differently here than
			// its UTF-8 bytes would.
			return (new UnicodeEncoding()).GetBytes(data);
		}

		/// <summary>
		/// Returns a stream from an existing file specified by the given path.
		/// </summary>
		/// <param name="pathName">A relative or absolute path for the file that the current FileStream object will encapsulate.</param>
		/// <returns>The opened file in the form of a stream.</returns>
		private static FileStream GetFileStream(String pathName)
		{
			// FileShare.ReadWrite lets the file be hashed while another handle has it open for
			// writing.
			return new FileStream(pathName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
		}

		/// <summary>
		/// Computes the MD5 hash for the given file and returns the value as a string.
		/// </summary>
		/// <remarks>The returned hash value is a hexadecimal formatted string.</remarks>
		/// <param name="pathName">A relative or absolute path for the file that the current FileStream object will encapsulate.</param>
		/// <returns>A string containing the computed MD5 hash.</returns>
		public static string GetMD5Hash(String pathName)
		{
			// Stays empty on any failure, so callers must treat an empty result as an error.
			string strResult="";
			string strHashData="";

			Byte[] arrbytHashValue;
			FileStream objFileStream = null; 

			System.Security.Cryptography.MD5CryptoServiceProvider objMD5CryptoService=new MD5CryptoServiceProvider(); 

			try
			{
				// Open file for reading:
				objFileStream = GetFileStream(pathName);
				arrbytHashValue=objMD5CryptoService.ComputeHash(objFileStream);

				// BitConverter gives uppercase pairs split by dashes; with them removed the result
				// is 32 hex characters.
				strHashData=System.BitConverter.ToString(arrbytHashValue);

				// Replace dashes with empty values
				strHashData=strHashData.Replace("-", "");
				strResult=strHashData;
			}
			catch(Exception exp) // catch any exceptions
			{
				MessageBox.Show(exp.Message,"Error!",MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
			}
			finally
			{
				// Close the file;
				if (objFileStream != null)
					objFileStream.Close();
			}
			
			// Return the MD5 hash
			return(strResult);
		}
	}
}
