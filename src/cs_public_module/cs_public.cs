using System;
using System.Collections;
using System.Resources;
using System.IO;

using System.Windows.Forms;

using System.Text;


using System.Linq;
using System.Collections.Generic;


using Microsoft.VisualBasic;
using VB = Microsoft.VisualBasic;

namespace cs_public_module
{
	///---------------------------------------------------------
	/// <summary>
	/// module plublic
	/// </summary>
    [VB.CompilerServices.StandardModule()]
	public class cs_public
    {
		
        static System.Text.Encoding enc_ISO8859 = Encoding.GetEncoding(1252);
        static System.Text.Encoding enc_unicode = Encoding.Unicode;

        public cs_public()
        {
        }

        public static string MainVersion(string sTemp)
        {
            string result = System.String.Empty;

            int iTemp = sTemp.IndexOf(".");

            // A dot at index 0 or no dot gives an empty result. Example: "4.5.2" gives "4".
            if (iTemp > 0)
            {
                result = sTemp.Substring(0, iTemp);
            }

            return result;

        }

		
		/// <summary>
		/// save_options
		/// </summary>
		/// <param name="bOverwrite">overwrite</param>
		/// <param name="rmErrors">errors</param>
		public static void save_options(bool bOverwrite, ResourceManager rmErrors)
		{


            string sDirs = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\Checkdupli\\";

            string sFileName = System.String.Empty;
            string sFilePath = System.String.Empty;

            DirectoryInfo myDirInfoDefault = new DirectoryInfo(sDirs);

            FileInfo[] myFilesInfo = null;


            try
            {
                myFilesInfo = myDirInfoDefault.GetFiles("*.xml");
                // The backup subfolder is made when it is missing, so the copies have a place.
                Directory.CreateDirectory(sDirs + "backup");
            }
            catch
            {
            }
            if (myFilesInfo != null)
            {

                foreach (FileInfo file_copy in myFilesInfo)
                {
                    sFileName = file_copy.Name;
                    // Copy failures, such as an existing file with bOverwrite false, are ignored
                    // per file so the remaining files are still tried.
                    sFilePath = sDirs + @"backup\" + sFileName;

                    try
                    {
                        file_copy.CopyTo(sFilePath, bOverwrite);
                    }
                    catch
                    {
                    }
                }

                // The message is shown whenever the listing succeeded, even if some copies failed
                // silently in the loop above.
                MessageBox.Show(GetError ( "026" ,rmErrors ) + myDirInfoDefault.FullName + "\\backup"  , "Options"  , MessageBoxButtons.OK );
            }

		}

        private static string GetError(string strString, ResourceManager rmErrors)
        {
			string strReturn="";
            strReturn = rmErrors.GetString(strString);

			// Appending "" turns a null resource lookup into "", so both null and empty text give
			// "Undef".
			if ((strReturn+"")=="" ) 
			{
				strReturn = "Undef";
			}
			
			return strReturn;
        }


		/// <summary>
		/// restore_default
		/// </summary>
		/// <param name="bOverwrite">overwrite</param>
		/// <param name="rmErrors">errors</param>
        public static void restore_default(bool bOverwrite, ResourceManager rmErrors)
		{

            string sDirs = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\Checkdupli\\";

            string sFileName = System.String.Empty;
            string sFilePath = System.String.Empty;


            // Restores from the current working directory, so the result depends on where the
            // process was started, not on the executable folder.
            DirectoryInfo myDirInfo = new DirectoryInfo("."); //repertoire de travaille

            FileInfo[] myFilesInfo = null;


            try
            {
                myFilesInfo = myDirInfo.GetFiles("*.xml");
            }
            catch (Exception e)
            {
                MessageBox.Show(e.GetType().ToString());

            }

            // If GetFiles threw above, myFilesInfo is still null: the error is shown and nothing
            // is restored.
            if (myFilesInfo != null && myFilesInfo.Length == 0)// aucun fichier dans le répertoire
            {
                MessageBox.Show(GetError("028", rmErrors));
                return;
            }
            
                
                
            if (myFilesInfo != null)
            {

                foreach (FileInfo file_copy in myFilesInfo)
                {
                    sFileName = file_copy.Name;
                    sFilePath = sDirs + sFileName;

                    try
                    {
                        file_copy.CopyTo(sFilePath, bOverwrite);
                    }
                    catch(Exception e)
                    {
                        MessageBox.Show(e.GetType().ToString());
                        
                    }
                }

                MessageBox.Show(GetError("027", rmErrors) + myDirInfo.FullName  , "Options"  , MessageBoxButtons.OK );
            }


		}



		/// <summary>
		/// restore_options
		/// </summary>
		/// <param name="bOverwrite">overwrite</param>
		/// <param name="rmErrors">errors</param>
        public static void restore_options(bool bOverwrite, ResourceManager rmErrors)
		{

            string sDirs = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "\\Checkdupli\\";

            string sFileName = System.String.Empty;
            string sFilePath = System.String.Empty;

            DirectoryInfo myDirInfo = new DirectoryInfo(sDirs + "backup\\");

            // Without a backup folder there is nothing to restore; the same "028" message as for
            // an empty folder is shown.
            if (!myDirInfo.Exists)
            {
                MessageBox.Show(GetError("028", rmErrors));
                return;
            }

            FileInfo[] myFilesInfo = null;


            try
            {
                myFilesInfo = myDirInfo.GetFiles("*.xml");
            }
            catch(Exception e)
            {
                MessageBox.Show(e.GetType().ToString());

            }

            
            // If GetFiles threw above, myFilesInfo is still null: the error is shown and nothing
            // is restored.
            if (myFilesInfo != null && myFilesInfo.Length == 0)// aucun fichier dans le répertoire
            {
                MessageBox.Show(GetError("028",rmErrors));
                return;
            }

            if (myFilesInfo != null)
            {

                foreach (FileInfo file_copy in myFilesInfo)
                {
                    sFileName = file_copy.Name;
                    sFilePath = sDirs + sFileName;

                    try
                    {
                        file_copy.CopyTo(sFilePath, bOverwrite);
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show(e.GetType().ToString());

                    }
                }

                MessageBox.Show(GetError("027", rmErrors) + myDirInfo.FullName  , "Options"  , MessageBoxButtons.OK );
            }
		}

		/// <summary>
		/// File_Exists
		/// </summary>
		/// <param name="strDirPath">Dirpath</param>
        /// <returns></returns>
		public static bool FileExists(string strDirPath){
            // Only the exact empty string is refused here; null reaches the FileInfo constructor,
            // whose exception is shown as a warning and yields false.
            if (strDirPath == System.String.Empty)
            {
                return false;
            }
			

            try
            {
                FileInfo myDirInfo = new FileInfo ( strDirPath );
                return myDirInfo.Exists;

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + " File " + strDirPath + " does not exists", "FileExists", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }
		}

		/// <summary>
		/// folder_Exists
		/// </summary>
		/// <param name="strDirPath">Dirpath</param>
        /// <returns></returns>
		public static bool FolderExists(string strDirPath){

            if (strDirPath == System.String.Empty)
            {
                return false;
            }
			

            try
            {
                DirectoryInfo myDirInfo = new DirectoryInfo ( strDirPath );
                return myDirInfo.Exists;

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message + " Folder " + strDirPath + " does not exists", "FolderExists", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }
		}

		public static FileInfo[] ListFolderInfo(string sDir, bool blnSubDir)
		{
			int i=0;

			SortedList myList = new SortedList();
			
			ListFolderRec(sDir, blnSubDir, ref myList);

			// The array is sized to the list count, so no empty slots remain; an empty folder
			// gives a zero-length array.
			FileInfo[] myFile = new FileInfo [myList.Count ];
			
			for (i = 0; i < myList.Count; i++)
			{
                myFile[i] = (FileInfo)myList.GetByIndex(i);
			}
    
			return myFile;
	
		}

		//remplacer les car speciaux
		//pour la conversion xsl
		public static string sReplace(string sTemp)
		{
			// Only "& " with a following space is escaped, so an entity already written as "&lt;"
			// is left as is; a bare "&" before other text is not escaped.
			sTemp	= sTemp.Replace("<"		,	"&lt;"	);
			sTemp	= sTemp.Replace(">"		,	"&gt;"	);
			sTemp	= sTemp.Replace("& "	,	"&amp; ");

			return sTemp;

		}
		//premiere lettre en minu
		//pour la conversion xsl
		public static string sFirstLowercase(string sTmp)
		{
			// An empty string makes Substring(0, 1) throw.
			return sTmp.Substring(0, 1 ). ToLower() + sTmp.Substring(1 );

		}

		//split de string
		//passage direct
		public static string[] SplitString(string sDelim , string sEntry)
		{
			
			ArrayList list1 = new ArrayList();

			int i1    = -1;
			int i2 = 0;
			int i3 = sDelim.Length;//longueur de l'element separateur


			//en entrée : A££B££C£D££
			//en sortie : A  B c egal '' d egale ""

			while (true)
			{
				// The previous delimiter ended exactly at the end of the string, so the last field
				// is empty and the loop must stop here before IndexOf reads past the end.
				if (i1 + i3  == sEntry.Length)// aucun char après le dernier "£"
				{
                    list1.Add(string.Empty);
					break;

				}

				//cherche les separateurs
				i2 = sEntry.IndexOf(sDelim, i1 +1);
				if (i1 == i2 && i1 >= 0)
				{
                    list1.Add(string.Empty);
				}


				// No further delimiter: the rest after the last one is the final field; with no
				// delimiter at all (i1 = -1) this is the whole string minus i3 - 1 leading chars.
				if (i2 < 0)//pas d'autre 
				{
					list1.Add ( sEntry.Substring (i1 + i3 ));
					break;
				}
                
				//cas particulier : pas de separateur, sauf à la fin
                if (i1 < 0 && i2 >= 0)
                {
				list1.Add ( sEntry.Substring (0 , i2 ));
                }
                else
                {

				//egale 0 : on veut la chaine vide sinon substr1 la valeur à chaque fois
                if (i2 - i1 - i3 == 0)
                    list1.Add(string.Empty);
				else
				list1.Add ( sEntry.Substring (i1 + i3 ,i2 - i1 - i3 ));
                }

				// Next search starts one char after this delimiter's start, so overlapping
				// delimiters like "£££" with "££" can be found again.
				i1 = i2;

			}

			return (string[])list1.ToArray (typeof ( string ));

		}


		//retourne un tableau (bien dimensionné) de noms de fichiers avec chemins
		public static string[] ListFolderName(string sDir, bool blnSubDir)
		{
			int i=0;
			SortedList myList = new SortedList();
			
			ListFolderRec(sDir, blnSubDir, ref myList);

			string[] mySFile = new string [myList.Count ];
			
			for (i = 0; i < myList.Count; i++)
			{
			
				FileInfo myFile = (FileInfo)myList.GetByIndex(i);

                mySFile[i] = myFile.FullName;
			}
    
			return mySFile;
	
		}

		/// <summary>
		/// Keys are the files' full paths, so no two files share one and the returned arrays come
		/// out in the key order of these paths.
		/// </summary>
		private static void ListFolderRec(string sDir, bool blnSubDir, ref SortedList myList)

		{
			int i = 0;
		
			DirectoryInfo d = new DirectoryInfo(sDir);
			FileInfo[] fi = d.GetFiles();

			foreach (FileInfo fiTemp in fi) 
			{	
			
				myList.Add(fiTemp.FullName , fiTemp);
			}
    
			if ( blnSubDir )
			{
				DirectoryInfo[] di = d.GetDirectories();

				for ( i=0 ; i < di.GetLength (0) ; i++ )
				{
				
					ListFolderRec(di[i].FullName , true , ref myList);  
				}  
      
			}
		}

        private static void ListFolderRecName(string sDir, bool blnSubDir, ref SortedList myList)
        {
            int i = 0;

            DirectoryInfo d = new DirectoryInfo(sDir);
            FileInfo[] fi = d.GetFiles();

            foreach (FileInfo fiTemp in fi)
            {

                myList.Add(fiTemp.FullName, fiTemp.Name);
            }

            if (blnSubDir)
            {
                DirectoryInfo[] di = d.GetDirectories();

                for (i = 0; i < di.GetLength(0); i++)
                {

                    ListFolderRecName(di[i].FullName, true, ref myList);
                }

            }
        }

        /// <summary>
        /// Difference in whole seconds
        /// </summary>
        /// <param name="dateBefore">Before</param>
        /// <param name="dateAfter">After</param>
        /// <returns></returns>
        public static double DateDiff(DateTime dateBefore, DateTime dateAfter)
        {
            // Ticks are 100 ns, so 10,000,000 ticks make one second. The division is on longs, so
            // the fraction is cut off before the result is widened to double; 2.9 s gives 2.
            double Difference = (dateAfter.Ticks - dateBefore.Ticks) / TimeSpan.TicksPerSecond;

            return Difference;
        }


        public static int DateDiff_H(DateTime dateBefore, DateTime dateAfter)
        {
            long Difference = (dateAfter.Ticks - dateBefore.Ticks) / TimeSpan.TicksPerSecond;


            // Integer division again truncates: 7199 s gives 1 hour. A negative span (after
            // earlier than before) gives a negative result.
            Difference = Difference / 3600;

            return (int)Difference;
        }



        public static string MyDocument_Path()
        {
            Microsoft.VisualBasic.Devices.Computer myPC = new Microsoft.VisualBasic.Devices.Computer();
            string sDocs = myPC.FileSystem.SpecialDirectories.MyDocuments; 

            return sDocs;

        }


        
        public static string App_Path()
		{
            string sExe = Application.ExecutablePath;
			
			
			// Cutting at the last directory separator leaves the folder; the short cast limits the
			// index to 32767 characters.
			short i = (short)sExe.LastIndexOf (Path.DirectorySeparatorChar);

			sExe = sExe.Substring(0 , i);
			sExe = sExe  + "\\";


            return sExe;

		}

		/// <summary>
		/// Create_File
		/// </summary>
		/// <param name="logFileName">file_Name</param>
        public static FileStream CreateFile(string logFileName)
		{
            // FileShare.None keeps any other opener out until this stream is closed; an existing
            // file is truncated.
            FileStream fs = new FileStream(logFileName,  FileMode.Create, FileAccess.ReadWrite,FileShare.None);
            return fs;
		} 

		/// <summary>
		/// Write string and bye
        /// fileStream -> FS change !!
		/// </summary>
		/// <param name="fileStream">Object</param>
		/// <param name="data">data</param>
        public static void WriteToFile(ref FileStream fileStream, char[] data)
		{
            string fileName; 
			// A stream that cannot write is closed and reopened for append, replacing the caller's
			// reference through ref.
			if(!fileStream.CanWrite){
				fileName = fileStream.Name;
				fileStream.Close();
				fileStream = new FileStream(fileName, FileMode.Append);
			}
            StreamWriter sw = new StreamWriter(fileStream);

			sw.WriteLine(data);

			// Closing the writer also closes fileStream, so the caller's stream cannot be used
			// afterwards.
			sw.Close(); 
		}  


		/// <summary>
		/// Write bytes
		/// </summary>
		/// <param name="fileStream">Object</param>
		/// <param name="byte_data">datas</param>
        public static void WriteToFile(ref FileStream fileStream, byte[] byte_data)
		{
            if (!fileStream.CanWrite)
            {
                string fileName;
				fileName = fileStream.Name;
				fileStream.Close();
				fileStream = new FileStream(fileName, FileMode.Append);
			} 
            // The stream is left open; the caller must close it.
            fileStream.Write (byte_data, 0, byte_data.Length);
		}

        /// <summary>
        /// Converts a unicode string to Windows-1252 bytes
        /// </summary>
        /// <param name="sUnicode"></param>
        /// <returns></returns>
        public static byte[] UnicodeToAscii(string sUnicode)
        {
            byte[] unicodeBytes = enc_unicode.GetBytes(sUnicode);

            // Characters with no Windows-1252 form are replaced by the encoding's fallback
            // character.
            byte[] iso8859Bytes = Encoding.Convert(enc_unicode, enc_ISO8859, unicodeBytes);

            return iso8859Bytes;

        }




        // ASCII -> unicode
        /// <summary>
        /// Converts an 8-bit string to unicode
        /// </summary>
        /// <param name="sAscii"></param>
        /// <returns></returns>
        public static string AsciiToUnicode(string sAscii)
        {

            UnicodeEncoding unicodeEncoding = new UnicodeEncoding();
            ASCIIEncoding asciiEncoding = new ASCIIEncoding();

            // Now transform the ascii string into its byte array
            byte[] asciiBytes = AsciiStringToByteArray(sAscii);
            // And convert it from ascii encoding to unicode encoding           
            byte[] unicodeBytes = Encoding.Convert(enc_ISO8859, enc_unicode, asciiBytes);

            return enc_unicode.GetString(unicodeBytes);
        }

        public static FileStream CreateOpenFileRead(string logFileName)
        {
           FileStream fs = new FileStream(logFileName, FileMode.Open, FileAccess.Read, FileShare.None);
           return fs;
        } 


		/// <summary>
		/// Reads a file and output bytes
		/// </summary>
		/// <param name="fileStream">Object</param>
        public static void ReadFileByByte(ref FileStream fileStream)
		{
            string fileName;
			if(!fileStream.CanRead){
				fileName = fileStream.Name;
				fileStream.Close(); 
                fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);    


			}
			Console.WriteLine("Reading file stream as bytes:"); 
			int b; 
			long length = fileStream.Length; 
			int i=0; 
			// The array is sized from Length at the start, so a file that grows while being read
			// overruns it. The reading starts at the stream's current position.
			byte[] byte_array = new byte[length]; 
			while ((b = fileStream.ReadByte()) != -1){ 
				byte_array[i] = (byte) b; 
				i++; 
			} 
			char[]char_array = new char[length]; 
            // Windows-1252 maps one byte to one char, so char_array of the same length holds the
            // whole result.
            enc_ISO8859.GetChars(byte_array, 0, byte_array.Length, char_array, 0);
            string chardata = new string(char_array);
			Console.WriteLine(chardata); 


		}  

		public static void ReadFileByByte(ref FileStream fileStream, ref byte [] bData)
		{
            string fileName;
			if(!fileStream.CanRead){
				fileName = fileStream.Name;
				fileStream.Close(); 
                fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);    

			}

			int b; 
			long length = fileStream.Length; 
			int i=0; 

            bData = new byte[length];
			while ((b = fileStream.ReadByte()) != -1){ 
				bData[i] = (byte) b; 
				i++; 
			} 


		}  

		/// <summary>
		/// Reads file and outputs chars
		/// </summary>
		/// <param name="fileStream">Object</param>
		public static void ReadFileByLines(ref FileStream fileStream)
		{
            string fileName;
			if(!fileStream.CanRead){
				fileName = fileStream.Name;
				fileStream.Close(); 
                fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);    
			}
			Console.WriteLine("Reading file stream as lines:"); 
			StreamReader sr = new StreamReader(fileStream);
			String line = ""; 
			while((line = sr.ReadLine()) != null){
				Console.WriteLine(line); 
			} 
		}  

		private static byte[] AsciiStringToByteArray(string theString)
		{
			byte[] bytes = new byte[theString.Length];
			for (int i=0; i < theString.Length; i++)
			{
				// Each char keeps only its low byte, so code points above 255 lose their high byte
				// before the 1252 decode.
				bytes[i] = (byte)(theString[i] & 0xFF);
			}
			return bytes;
		}

		private void StringToByteArray(string theString, ref byte [] data, int offset)
		{
			int newindex = 0;
			for(int i = 0; i < theString.Length; i++)
			{
				// index for the byte array
				newindex = i*2+offset;
				// Low byte
				data[newindex] = (byte)(theString[i] & 0xff);
				// High byte
				data[newindex+1] = (byte)((theString[i] & 0xFF00) >> 8);
			}
		}


        /// <summary>
        /// Derives a decimal string from password + user id; an empty password returns an empty
        /// string. Seven seed indexes are chained: the first is the first char's code, each next is
        /// the char at (previous % length). Example: "ab" gives seeds 97, then index 97 % 2 = 1
        /// -&gt; 98, then 98 % 2 = 0 -&gt; 97, alternating.
        /// </summary>
        public static string ComputeKey(string vsUserId, string vsPassword)
        {

            const int ciHashArraySize = 7;
            int[] viHashA = new int[ciHashArraySize];
            int viLetter;
            int viNext;
            int j;
            int k;

            decimal voH;
            decimal voI;

            voH = 0;

            if (vsPassword == "")
            {
                return System.String.Empty;
            }

            string sTemp = vsPassword + vsUserId;

            int iLenH = sTemp.Length;


            //First HashA
            viHashA[0] = (int)sTemp.ToCharArray(0, 1)[0];

            //Last HashA's
            for (k = 1; k < ciHashArraySize; k++)
            {
                viLetter = viHashA[k - 1] % iLenH;
                viNext = viHashA[k] = (int)sTemp.ToCharArray(viLetter, 1)[0];

            }

            // For each j from 1 to the length, j is multiplied by six chars picked at (j + seed) %
            // length and the products are summed. Decimal is needed because six char codes near
            // 100 already reach 10^12 and beyond; a very long or high-codepoint input can still
            // overflow decimal and throw.
            for (j = 1; j <= iLenH; j++)
            {
                voI = j;

                for (k = 1; k < ciHashArraySize; k++)
                {
                    // The modulo keeps the index inside sTemp, so every seed value maps to a valid
                    // char whatever its size.
                    int i = (j + viHashA[k]) % iLenH;
                    int newVal = sTemp.ToCharArray(i, 1)[0];

                    voI *= newVal;
                }
                voH += voI;
            }

            return voH.ToString();

        }




    }
    }
