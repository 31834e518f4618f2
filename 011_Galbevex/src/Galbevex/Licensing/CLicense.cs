using System;
using System.IO;
using System.Text;
using Microsoft.Win32;

namespace Galbevex.Licensing {

  /// <summary>
  ///  This class is used to open license file and and load license data to RAM
  ///  for validation purposes.
  /// </summary>
  public class CLicense {
    #region Members
    // RSA encryption private key. Supplied by the user.
    ValueType rsaencpriv;
    // RSA signature verification public key. Supplied by the user.
    ValueType rsasgnpub;
    // For a compatibility purposes.This means that public and private keys
    // for data decryption and encryption are not present.
    bool EncPrivPresent;
    // RSA key length
    int KeyLen;
    // maximum RSA block size
    int MaxRSABlockSize;
    // public key for a license key file decryption.
    byte[] decript_key;
    // public key for a license key file signature verification.
    byte[] signature_key;
    // contents of a license file
    string[] licenseValues;
    // path of a license file
    string licenseFile;
    #endregion

    #region Public methods and properties

    /// <summary>
    /// Attempts to open and load license file to RAM. This method can be used
    /// if you want to wpecify relative path to your license.kf file.
    /// </summary>
    /// <returns>Returns "1" in case of success, nagative value in case of failure: 
    /// "-1" file not found
    /// "-2" file content is invalid 
    /// "-3" can't parse contents of the file </returns>
    public short openLicenseFile(string licenseFile) {
      this.licenseFile = licenseFile;
      if (!String.IsNullOrEmpty(licenseFile)) {
        return loadLicense(licenseFile);
      }
      return -1;
    }

    /// <summary>
    /// Attempts to open and load license file to RAM. This function uses
    /// registry to obtain the path of the license file location.
    /// </summary>
    /// <returns>Returns "1" in case of success, nagative value in case of failure: 
    /// "-1" file not found
    /// "-2" file content is invalid 
    /// "-3" can't parse contents of the file </returns>
    public short openLicenseFile() {
      string licenseFile = null;
      // get license file path from registry
      try {
        RegistryKey licenseKey = Registry.LocalMachine.OpenSubKey(@"Software\Galbevex Group\TorteNia\license");
        if (licenseKey != null) {
          licenseFile = licenseKey.GetValue("Path") as string;
          licenseKey.Close();
        }
      }
      catch (Exception) { }

      // A missing key, missing value, non-string value or any registry exception all end as -1.
      if (!String.IsNullOrEmpty(licenseFile)) {
        return openLicenseFile(licenseFile);
      }
      // Clears any path kept from an earlier successful open, so getParam returns null afterwards.
      this.licenseFile = licenseFile;
      return -1;
    }

    /// <summary>
    /// Removes data from RAM. Only can be called after calling
    /// method openLicenseFile().
    /// </summary>
    public void closeLicenseFile() {
      // zero memory
      if (licenseValues != null) {
        // Clearing sets each entry to null; the original string objects remain in memory until
        // collected.
        Array.Clear(licenseValues, 0, licenseValues.Length);
      }
      licenseFile = null;
    }

    /// <summary>
    /// This method is used to check validity of license parsing.
    /// Considering that the opening license file of the CLicense object
    /// was successfull, this method performs recognition of the basic
    /// parameters, e.g. "Expireation date", "Start date", "Functionality" and
    /// "Version". If the mentioned parameters were succsessfully recognized,
    /// return true. Otherwise this indicates that the license file
    /// is corrupted.
    /// </summary>
    /// <returns> Returns true in case of success, and false either. </returns>
    public bool checkStructure() {
      if (licenseValues == null) {
        return false;
      }
      // Any field count other than 11 rejects the file, including a trailing tab that adds an
      // empty field.
      if (licenseValues.Length != 11) {
        return false;
      }
      DateTime invdate, expdate;
      try {
        // Dates are stored as DateTime.ToBinary values, so field 0 must parse as a 64-bit integer;
        // a license expiring before its start date is rejected.
        invdate = DateTime.FromBinary(
  Convert.ToInt64(licenseValues[0].Trim('\t')));
        expdate = DateTime.FromBinary(
  Convert.ToInt64(licenseValues[1].Trim('\t')));
        if (expdate < invdate) {
          return false;
        }
      }
      catch (Exception) {
        return false;
      }
      // Functionality must be INV, VER or SAL; Version must be SL or ML; LicenceType must be P or
      // T. Tabs are trimmed before comparing.
      if ((licenseValues[7].Trim('\t') != "INV") &&
      (licenseValues[7].Trim('\t') != "VER") &&
      (licenseValues[7].Trim('\t') != "SAL")) {
        return false;
      }
      if ((licenseValues[8].Trim('\t') != "SL") && (licenseValues[8].Trim('\t') != "ML")) {
        return false;
      }
      int number_;
      // Device count only has to parse as a 32-bit integer; zero and negative values pass this
      // check.
      if (!Int32.TryParse(licenseValues[2].Trim('\t'), out number_)) {
        return false;
      }
      if ((licenseValues[9].Trim('\t') != "P") && (licenseValues[9].Trim('\t') != "T")) {
        return false;
      }
      return true;
    }

    /// <summary>
    /// This function is used to extract a specified parameter from the
    /// license file. List of parameters is as follows:
    /// StartDate, ExpirationDate, DevNum, Customer, Executor, Comment,
    /// Reason, Functionality, Version, LicenceType.
    /// </summary>
    /// <param name="paramName">Parameeter name</param>
    /// <returns>Requested parameter or null.</returns>
    public string getParam(string paramName) {
      // licenseFile is set before loading, so a failed parse still leaves it non-null;
      // licenseValues can then be null or short and the indexing below can throw.
      if (String.IsNullOrEmpty(licenseFile)) {
        return null;
      }
      string returnValue = null;
      if (paramName == "StartDate") {
        returnValue = licenseValues[0].Trim('\t');
      }
      else
        if (paramName == "ExpirationDate") {
          returnValue = licenseValues[1].Trim('\t');
        }
        else
          if (paramName == "DevNum") {
            returnValue = licenseValues[2].Trim('\t');
          }
          else
            if (paramName == "Customer") {
              returnValue = licenseValues[3].Trim('\t');
            }
            else
              if (paramName == "Executor") {
                returnValue = licenseValues[4].Trim('\t');
              }
              else
                if (paramName == "Comment") {
                  returnValue = licenseValues[5].Trim('\t');
                }
                else
                  if (paramName == "Reason") {
                    returnValue = licenseValues[6].Trim('\t');
                  }
                  else
                    if (paramName == "Functionality") {
                      returnValue = licenseValues[7].Trim('\t');
                    }
                    else
                      if (paramName == "Version") {
                        returnValue = licenseValues[8].Trim('\t');
                      }
                      else
                        if (paramName == "LicenceType") {
                          returnValue = licenseValues[9].Trim('\t');
                        }
      return returnValue;
    }
    #endregion

    #region Constructor
    public CLicense() {
      KeyLen = 1024;
      // Largest payload per RSA block: 1024 / 8 = 128 bytes, minus 11, 30 and 1, gives 86 bytes.
      MaxRSABlockSize = KeyLen / 8 - 11 - 30 - 1;
      // Placeholder: supply the 811-byte license decryption key blob.
      decript_key = new byte[811];

      // Placeholder: supply the 187-byte signature verification key blob.
      signature_key = new byte[187];
    }
    #endregion

    #region Private methods

    /// <summary>
    /// Attempts to open and load license file to RAM. 
    /// </summary>
    /// <param name="licenseFile">Path to a license file</param>
    /// <returns>Returns "1" in case of success, nagative value in case of failure: 
    /// "-1" file not found;
    /// "-2" file content is invalid;
    /// "-3" can't parse contents of the file.</returns>
    private short loadLicense(string licenseFile) {
      // Open selected file
      Stream InStream = null;
      try {
        InStream = File.OpenRead(licenseFile);
      }
      catch (FileNotFoundException) {
        this.licenseFile = null;
        return -1;
      }

      // Read the whole license file to the buffer.
      Byte[] fileContent = new byte[InStream.Length];
      InStream.Seek(0, SeekOrigin.Begin);
      // A single Read call is assumed to fill the whole buffer.
      InStream.Read(fileContent, 0, (int)InStream.Length);
      InStream.Close();

      // Split file content into license file's header (where data are stored in ASCII)
      // and binary data (where the user's data are stored).
      Encoding enc = Encoding.ASCII;
      String header = enc.GetString(fileContent);
      // The file is read as ASCII text split on line feeds; only the third line holds the Base64
      // payload, so a file with fewer than three lines throws here rather than returning a code.
      string[] headerLines = header.Split('\x0A');
      header = headerLines[2];

      // There were some unwanted symbols. Clear header string.
      int extindex = header.IndexOf('\x00');
      if (extindex >= 0) {
        header = header.Remove(extindex);
      }

      // Decode binary data, store them in a new buffer to extract
      // from it required license information.
      try {
        // Any failure in Base64 decoding, decryption or signature checking is reported as -2, the
        // same as invalid content.
        fileContent = Module.DecryptPayload(Convert.FromBase64String(header),
           decript_key, signature_key);
        header = enc.GetString(fileContent);
      }
      catch (Exception) {
        return -2;
      }

      // Split license information into parts, every part represents the
      // value of a certain license parameter (e.g. "Customer", "LicenceType").
      licenseValues = header.Split('\x09');
      if (!checkStructure()) {
        return -3;
      }
      return 1;
    }
    #endregion
  }
}
