/*
 * Reads and writes a license file of nine lines, each encrypted on its own through
 * RijndaelSimpleClass with its shared static parameters. EncodeFile writes a header line carrying
 * the current tick count, then product, version, client, expiry ticks, expiry flag, machine name,
 * creation ticks and last-checked ticks. Either DecodeFile overload reads them back in that same
 * order into the private fields. Callers fill or read those fields through the properties, set
 * EncodeFileName or DecodeFileName, call the matching method and check its bool result, since the
 * file methods report failure only as false.
 */
using System;
using System.IO;

namespace ValleRa
{

	/// <summary>
	/// Summary description for ValleRaObject:  A Licensing Object Class
	/// </summary>

	public class ValleRaObject : IDisposable
	{
		// Private members

		private DateTime _expirydate;
		/// <summary>
		/// The three date fields travel through the file as Ticks strings; a date left unset stays
		/// at DateTime.MinValue and is written as tick count 0.
		/// </summary>
		private DateTime _licensecreatedate;
		private DateTime _lastcheckeddate;
		private string _decodefilename = "";
		private string _encodefilename = "";
		private string _product = "";
		private string _version = "";
		private string _machinename = "";
		private string _client = "";
		/// <summary>
		/// Written as bool.ToString(), which gives True or False, and read back by an uppercase
		/// comparison with TRUE.
		/// </summary>
		private bool _productexpires = false;

		/// <summary>
		/// ValleRaObject Constructor
		/// </summary>
		public ValleRaObject(string DecodeFileName)
		{
			// Only stores the path; nothing is read until DecodeFile is called.
			_decodefilename = DecodeFileName;
		}
		/// <summary>
		/// Leaves both file names empty, so DecodeFile() and EncodeFile() return false until the
		/// matching property is set.
		/// </summary>
		public ValleRaObject()
		{
		}
		/// <summary>
		/// The fields are only strings, dates and a flag, and each file method opens its reader or
		/// writer inside the call, so Dispose has nothing of its own to release and only asks the
		/// runtime for a garbage collection.
		/// </summary>
		public void Dispose()
		{
			System.GC.Collect();
		}

		public bool ProductExpires
		{
			get{return _productexpires; }
			set{_productexpires = value; }
		}
		/// <summary>
		/// Holds the machine name stored in or read from the license file; GetMachineName does not
		/// fill it and only returns the current name.
		/// </summary>
		public string MachineName
		{
			get{return _machinename; }
			set{_machinename = value; }
		}
		public DateTime ExpiryDate
		{
			get{return _expirydate; }
			set{_expirydate = value; }
		}
		public DateTime LastCheckedDate
		{
			get{return _lastcheckeddate; }
			set{_lastcheckeddate = value; }
		}
		public DateTime LicenseCreateDate
		{
			get{return _licensecreatedate; }
			set{_licensecreatedate = value; }
		}
		public string Client
		{
			get{return _client; }
			set{_client = value; }
		}
		public string Version
		{
			get{return _version; }
			set{_version = value; }
		}
		public string Product
		{
			get{return _product; }
			set{_product = value; }
		}
		public string DecodeFileName
		{
			get{return _decodefilename; }
			set{_decodefilename = value; }
		}
		public string EncodeFileName
		{
			get{return _encodefilename; }
			set{_encodefilename = value; }
		}

		/// <summary>
		/// Environment.MachineName can throw InvalidOperationException when the name cannot be
		/// read; the catch turns any failure into a fixed text, so this method never throws.
		/// </summary>
		public string GetMachineName()
		{
			// Returns local machine name, if possible
			try
			{
				return Environment.MachineName;
			}
			catch
			{
				return "Unable to determine";
			}
		}
		/// <summary>
		/// Uses the same static parameters as every line of the license file, so its output has the
		/// same form as a line EncodeFile writes and DecodeString can reverse it.
		/// </summary>
		public string EncodeString(string _stringtoEncode)
		{
			return RijndaelSimpleClass.Encrypt(_stringtoEncode, RijndaelSimpleClass.passPhrase, RijndaelSimpleClass.saltValue, RijndaelSimpleClass.hashAlgorithm, RijndaelSimpleClass.passwordIterations, RijndaelSimpleClass.initVector, RijndaelSimpleClass.keySize);
		}
		public string DecodeString(string _stringToDecode)
		{
			return RijndaelSimpleClass.Decrypt(_stringToDecode, RijndaelSimpleClass.passPhrase, RijndaelSimpleClass.saltValue, RijndaelSimpleClass.hashAlgorithm, RijndaelSimpleClass.passwordIterations, RijndaelSimpleClass.initVector, RijndaelSimpleClass.keySize);
		}
		/// <summary>
		/// Fields are assigned one by one as lines decode, so a failure after the header check
		/// returns false with the earlier fields already replaced and the later ones unchanged.
		/// </summary>
		public bool DecodeFile()
		{
			// Check if Decode file name has been set.
			if(_decodefilename == "")
			{
				// An empty path fails at once, before any field is touched.
				return false;
			}

			string _strencryptedfile = "";
			string _strtemp;
			System.DateTime _licensedate = System.DateTime.Now;
			try
			{
				// Get the encrypted data line from License File
				System.IO.TextReader _textInput = new System.IO.StreamReader(_decodefilename);
				// Read a line of text
				_strencryptedfile = _textInput.ReadLine();
				_strencryptedfile = RijndaelSimpleClass.Decrypt(_strencryptedfile, RijndaelSimpleClass.passPhrase, RijndaelSimpleClass.saltValue, RijndaelSimpleClass.hashAlgorithm, RijndaelSimpleClass.passwordIterations, RijndaelSimpleClass.initVector, RijndaelSimpleClass.keySize);

				// The decrypted first line must begin with the 17-character header text;
				// Substring(0,17) throws on a shorter line, and the outer catch turns that into
				// false.
				if (_strencryptedfile.Substring(0,17) != "FenlaZo Licensing")
				{
					return false;
				}
				try
				{
					// Substring(18) skips the header and the single space EncodeFile writes after
					// it, so a header followed by " 5000" yields "5000" and new DateTime(5000)
					// ticks. Non-numeric text, or a count outside DateTime's range, fails the
					// whole decode here, unlike the later date lines.
					_licensedate = Convert.ToDateTime((new DateTime(Convert.ToInt64(_strencryptedfile.Substring(18)))));
				}
				catch
				{
					return false;
				}

				// Read a line of text
				_strtemp = _textInput.ReadLine();
				// ReadLine returns null once the file runs out of lines; any exception raised
				// while decrypting a missing or damaged line reaches the outer catch and returns
				// false.
				_strtemp = RijndaelSimpleClass.Decrypt(_strtemp, RijndaelSimpleClass.passPhrase, RijndaelSimpleClass.saltValue, RijndaelSimpleClass.hashAlgorithm, RijndaelSimpleClass.passwordIterations, RijndaelSimpleClass.initVector, RijndaelSimpleClass.keySize);
				_product = _strtemp;
				// Read a line of text
				_strtemp = _textInput.ReadLine();
				_strtemp = RijndaelSimpleClass.Decrypt(_strtemp, RijndaelSimpleClass.passPhrase, RijndaelSimpleClass.saltValue, RijndaelSimpleClass.hashAlgorithm, RijndaelSimpleClass.passwordIterations, RijndaelSimpleClass.initVector, RijndaelSimpleClass.keySize);
				_version = _strtemp;
				// Read a line of text
				_strtemp = _textInput.ReadLine();
				_strtemp = RijndaelSimpleClass.Decrypt(_strtemp, RijndaelSimpleClass.passPhrase, RijndaelSimpleClass.saltValue, RijndaelSimpleClass.hashAlgorithm, RijndaelSimpleClass.passwordIterations, RijndaelSimpleClass.initVector, RijndaelSimpleClass.keySize);
				_client = _strtemp;
				// Read a line of text
				_strtemp = _textInput.ReadLine();
				_strtemp = RijndaelSimpleClass.Decrypt(_strtemp, RijndaelSimpleClass.passPhrase, RijndaelSimpleClass.saltValue, RijndaelSimpleClass.hashAlgorithm, RijndaelSimpleClass.passwordIterations, RijndaelSimpleClass.initVector, RijndaelSimpleClass.keySize);
				try
				{
					// A bad expiry tick value does not fail the decode; the expiry becomes the
					// current time instead.
					_expirydate = Convert.ToDateTime((new DateTime(Convert.ToInt64(_strtemp))));
				}
				catch
				{
					_expirydate = System.DateTime.Now;
				}
				// Read a line of text
				_strtemp = _textInput.ReadLine();
				_strtemp = RijndaelSimpleClass.Decrypt(_strtemp, RijndaelSimpleClass.passPhrase, RijndaelSimpleClass.saltValue, RijndaelSimpleClass.hashAlgorithm, RijndaelSimpleClass.passwordIterations, RijndaelSimpleClass.initVector, RijndaelSimpleClass.keySize);
				// Only the text TRUE in any letter case sets the flag; any other decrypted text
				// clears it.
				if (_strtemp.ToUpper() == "TRUE")
				{
					_productexpires = true;
				}
				else
				{
					_productexpires = false;
				}
				// Read a line of text
				_strtemp = _textInput.ReadLine();
				_strtemp = RijndaelSimpleClass.Decrypt(_strtemp, RijndaelSimpleClass.passPhrase, RijndaelSimpleClass.saltValue, RijndaelSimpleClass.hashAlgorithm, RijndaelSimpleClass.passwordIterations, RijndaelSimpleClass.initVector, RijndaelSimpleClass.keySize);
				_machinename = _strtemp;
				// Read a line of text
				_strtemp = _textInput.ReadLine();
				_strtemp = RijndaelSimpleClass.Decrypt(_strtemp, RijndaelSimpleClass.passPhrase, RijndaelSimpleClass.saltValue, RijndaelSimpleClass.hashAlgorithm, RijndaelSimpleClass.passwordIterations, RijndaelSimpleClass.initVector, RijndaelSimpleClass.keySize);
				try
				{
					// Same fallback as the expiry line: unparsable ticks give the current time.
					_licensecreatedate = Convert.ToDateTime((new DateTime(Convert.ToInt64(_strtemp))));
				}
				catch
				{
					_licensecreatedate = System.DateTime.Now;
				}
				// Read a line of text
				_strtemp = _textInput.ReadLine();
				_strtemp = RijndaelSimpleClass.Decrypt(_strtemp, RijndaelSimpleClass.passPhrase, RijndaelSimpleClass.saltValue, RijndaelSimpleClass.hashAlgorithm, RijndaelSimpleClass.passwordIterations, RijndaelSimpleClass.initVector, RijndaelSimpleClass.keySize);
				try
				{
					// Same fallback again, so a damaged last-checked line reads as the moment of
					// decoding.
					_lastcheckeddate = Convert.ToDateTime((new DateTime(Convert.ToInt64(_strtemp))));
				}
				catch
				{
					_lastcheckeddate = System.DateTime.Now;
				}
				// close the file stream
				_textInput.Close();
				_textInput.Dispose();

				// True means all nine lines were read and decrypted; any lines after the ninth are
				// ignored.
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Same steps as DecodeFile(), but first stores the argument in DecodeFileName, so the
		/// property keeps the new path even when decoding fails. A null argument passes the empty
		/// check, and the StreamReader constructor then throws, which returns false.
		/// </summary>
		public bool DecodeFile(string DecodeFileName)
		{
			// Set the decodefilename to the parameter file
			_decodefilename = DecodeFileName;

			// Check if Decode file name has not been set.
			if(_decodefilename == "")
			{
				return false;
			}

			string _strencryptedfile = "";
			string _strtemp;
			System.DateTime _licensedate = System.DateTime.Now;
			try
			{
				// Get the encrypted data line from License File
				System.IO.TextReader _textInput = new System.IO.StreamReader(_decodefilename);
				// Read a line of text
				_strencryptedfile = _textInput.ReadLine();
				_strencryptedfile = RijndaelSimpleClass.Decrypt(_strencryptedfile, RijndaelSimpleClass.passPhrase, RijndaelSimpleClass.saltValue, RijndaelSimpleClass.hashAlgorithm, RijndaelSimpleClass.passwordIterations, RijndaelSimpleClass.initVector, RijndaelSimpleClass.keySize);

				// Same header rule as the other overload: the decrypted line must start with the
				// 17-character text.
				if (_strencryptedfile.Substring(0,17) != "FenlaZo Licensing")
				{
					return false;
				}
				try
				{
					// The text after position 18 must be a valid tick count, or the decode returns
					// false.
					_licensedate = Convert.ToDateTime((new DateTime(Convert.ToInt64(_strencryptedfile.Substring(18)))));
				}
				catch
				{
					return false;
				}

				// Read a line of text
				_strtemp = _textInput.ReadLine();
				_strtemp = RijndaelSimpleClass.Decrypt(_strtemp, RijndaelSimpleClass.passPhrase, RijndaelSimpleClass.saltValue, RijndaelSimpleClass.hashAlgorithm, RijndaelSimpleClass.passwordIterations, RijndaelSimpleClass.initVector, RijndaelSimpleClass.keySize);
				_product = _strtemp;
				// Read a line of text
				_strtemp = _textInput.ReadLine();
				_strtemp = RijndaelSimpleClass.Decrypt(_strtemp, RijndaelSimpleClass.passPhrase, RijndaelSimpleClass.saltValue, RijndaelSimpleClass.hashAlgorithm, RijndaelSimpleClass.passwordIterations, RijndaelSimpleClass.initVector, RijndaelSimpleClass.keySize);
				_version = _strtemp;
				// Read a line of text
				_strtemp = _textInput.ReadLine();
				_strtemp = RijndaelSimpleClass.Decrypt(_strtemp, RijndaelSimpleClass.passPhrase, RijndaelSimpleClass.saltValue, RijndaelSimpleClass.hashAlgorithm, RijndaelSimpleClass.passwordIterations, RijndaelSimpleClass.initVector, RijndaelSimpleClass.keySize);
				_client = _strtemp;
				// Read a line of text
				_strtemp = _textInput.ReadLine();
				_strtemp = RijndaelSimpleClass.Decrypt(_strtemp, RijndaelSimpleClass.passPhrase, RijndaelSimpleClass.saltValue, RijndaelSimpleClass.hashAlgorithm, RijndaelSimpleClass.passwordIterations, RijndaelSimpleClass.initVector, RijndaelSimpleClass.keySize);
				try
				{
					_expirydate = Convert.ToDateTime((new DateTime(Convert.ToInt64(_strtemp))));
				}
				catch
				{
					// Unparsable expiry ticks fall back to the current time rather than failing.
					_expirydate = System.DateTime.Now;
				}
				// Read a line of text
				_strtemp = _textInput.ReadLine();
				_strtemp = RijndaelSimpleClass.Decrypt(_strtemp, RijndaelSimpleClass.passPhrase, RijndaelSimpleClass.saltValue, RijndaelSimpleClass.hashAlgorithm, RijndaelSimpleClass.passwordIterations, RijndaelSimpleClass.initVector, RijndaelSimpleClass.keySize);
				// Any letter case of TRUE sets the flag; all other text clears it.
				if (_strtemp.ToUpper() == "TRUE")
				{
					_productexpires = true;
				}
				else
				{
					_productexpires = false;
				}
				// Read a line of text
				_strtemp = _textInput.ReadLine();
				_strtemp = RijndaelSimpleClass.Decrypt(_strtemp, RijndaelSimpleClass.passPhrase, RijndaelSimpleClass.saltValue, RijndaelSimpleClass.hashAlgorithm, RijndaelSimpleClass.passwordIterations, RijndaelSimpleClass.initVector, RijndaelSimpleClass.keySize);
				_machinename = _strtemp;
				// Read a line of text
				_strtemp = _textInput.ReadLine();
				_strtemp = RijndaelSimpleClass.Decrypt(_strtemp, RijndaelSimpleClass.passPhrase, RijndaelSimpleClass.saltValue, RijndaelSimpleClass.hashAlgorithm, RijndaelSimpleClass.passwordIterations, RijndaelSimpleClass.initVector, RijndaelSimpleClass.keySize);
				try
				{
					// Creation and last-checked dates use the same current-time fallback.
					_licensecreatedate = Convert.ToDateTime((new DateTime(Convert.ToInt64(_strtemp))));
				}
				catch
				{
					_licensecreatedate = System.DateTime.Now;
				}
				// Read a line of text
				_strtemp = _textInput.ReadLine();
				_strtemp = RijndaelSimpleClass.Decrypt(_strtemp, RijndaelSimpleClass.passPhrase, RijndaelSimpleClass.saltValue, RijndaelSimpleClass.hashAlgorithm, RijndaelSimpleClass.passwordIterations, RijndaelSimpleClass.initVector, RijndaelSimpleClass.keySize);
				try
				{
					_lastcheckeddate = Convert.ToDateTime((new DateTime(Convert.ToInt64(_strtemp))));
				}
				catch
				{
					_lastcheckeddate = System.DateTime.Now;
				}
				// close the file stream
				_textInput.Close();
				_textInput.Dispose();

				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Writes the current field values to EncodeFileName, overwriting any existing file because
		/// the StreamWriter is opened without append. Each value is encrypted as its own line in
		/// the order DecodeFile reads them, so moving a write here or a read there breaks decoding.
		/// </summary>
		public bool EncodeFile()
		{
			// Check EncodeFileName has been set
			if (_encodefilename == "")
			{
				return false;
			}
			// The header line is the fixed text, a space and DateTime.Now.Ticks, so each written
			// file gets a fresh stamp that DecodeFile requires to parse as a valid tick count.
			try
			{

				// Write data to license file
				System.IO.TextWriter _textOutput = new System.IO.StreamWriter(_encodefilename);
				// Write a line of text
				_textOutput.WriteLine(RijndaelSimpleClass.Encrypt("FenlaZo Licensing " + System.DateTime.Now.Ticks.ToString(), RijndaelSimpleClass.passPhrase, RijndaelSimpleClass.saltValue, RijndaelSimpleClass.hashAlgorithm, RijndaelSimpleClass.passwordIterations, RijndaelSimpleClass.initVector, RijndaelSimpleClass.keySize));
				// Write a line of text
				_textOutput.WriteLine(RijndaelSimpleClass.Encrypt(_product, RijndaelSimpleClass.passPhrase, RijndaelSimpleClass.saltValue, RijndaelSimpleClass.hashAlgorithm, RijndaelSimpleClass.passwordIterations, RijndaelSimpleClass.initVector, RijndaelSimpleClass.keySize));
				// Write a line of text
				_textOutput.WriteLine(RijndaelSimpleClass.Encrypt(_version, RijndaelSimpleClass.passPhrase, RijndaelSimpleClass.saltValue, RijndaelSimpleClass.hashAlgorithm, RijndaelSimpleClass.passwordIterations, RijndaelSimpleClass.initVector, RijndaelSimpleClass.keySize));
				// Write a line of text
				_textOutput.WriteLine(RijndaelSimpleClass.Encrypt(_client, RijndaelSimpleClass.passPhrase, RijndaelSimpleClass.saltValue, RijndaelSimpleClass.hashAlgorithm, RijndaelSimpleClass.passwordIterations, RijndaelSimpleClass.initVector, RijndaelSimpleClass.keySize));
				// Write a line of text
				_textOutput.WriteLine(RijndaelSimpleClass.Encrypt(_expirydate.Ticks.ToString(), RijndaelSimpleClass.passPhrase, RijndaelSimpleClass.saltValue, RijndaelSimpleClass.hashAlgorithm, RijndaelSimpleClass.passwordIterations, RijndaelSimpleClass.initVector, RijndaelSimpleClass.keySize));
				// Write a line of text
				_textOutput.WriteLine(RijndaelSimpleClass.Encrypt(_productexpires.ToString(), RijndaelSimpleClass.passPhrase, RijndaelSimpleClass.saltValue, RijndaelSimpleClass.hashAlgorithm, RijndaelSimpleClass.passwordIterations, RijndaelSimpleClass.initVector, RijndaelSimpleClass.keySize));
				// Write a line of text
				_textOutput.WriteLine(RijndaelSimpleClass.Encrypt(_machinename, RijndaelSimpleClass.passPhrase, RijndaelSimpleClass.saltValue, RijndaelSimpleClass.hashAlgorithm, RijndaelSimpleClass.passwordIterations, RijndaelSimpleClass.initVector, RijndaelSimpleClass.keySize));
				// Write a line of text
				_textOutput.WriteLine(RijndaelSimpleClass.Encrypt(_licensecreatedate.Ticks.ToString(), RijndaelSimpleClass.passPhrase, RijndaelSimpleClass.saltValue, RijndaelSimpleClass.hashAlgorithm, RijndaelSimpleClass.passwordIterations, RijndaelSimpleClass.initVector, RijndaelSimpleClass.keySize));
				// Write a line of text
				_textOutput.WriteLine(RijndaelSimpleClass.Encrypt(_lastcheckeddate.Ticks.ToString(), RijndaelSimpleClass.passPhrase, RijndaelSimpleClass.saltValue, RijndaelSimpleClass.hashAlgorithm, RijndaelSimpleClass.passwordIterations, RijndaelSimpleClass.initVector, RijndaelSimpleClass.keySize));
				// close the stream
				_textOutput.Close();
				_textOutput.Dispose();

				// True only after all nine lines are written and the writer closed; an exception
				// while opening or writing returns false and can leave fewer than nine lines in
				// the file.
				return true;
			}
			catch
			{
				return false;
			}
		}
	}

}
