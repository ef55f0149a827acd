/*
 * Activation window that shows a computer code derived from the system volume's serial number.
 * When the user unlocks, it stores the activation key and the licence string in two binary files
 * under the PROGRAMDATA folder. The computer code from DecodeSerialMB is also embedded in the key
 * file, so both depend on the same volume and on _iniRandom. licence.txt receives ten Int32
 * values, mostly random filler, with the key and the computer code in fixed slots. activation.dat
 * receives the length-prefixed, shifted bytes of the licence string that ReadUnlockCode decodes.
 * Both files end with the Int32 -100.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Text;
using System.Runtime.InteropServices;
using System.Reflection;

namespace Freza.View
{
    /// <summary>
    /// Interaction logic for winActivat.xaml
    /// </summary>
    public partial class WinActivat
    {
        /// <summary>
        /// The two file-name values are matched by their literal text in GetFilePath's switch, so
        /// changing one here without changing its case there makes GetFilePath return an empty
        /// path.
        /// </summary>
        string _activationDatafilename;
        string _activationFolderAppData;
        string _activationFolderDefinedByUser;
        string _subfolderProgramDataActivation;
        string _activationFilename;
        /// <summary>
        /// XORed with the volume serial number in DecodeSerialMB, so any change to it changes every
        /// computer code and the value written into slot 7 of the key file.
        /// </summary>
        int _iniRandom;

        /// <summary>
        /// Win32 call; the ref int DNumber argument receives the volume serial number, and the two
        /// StringBuilders receive the volume name and the file system name.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetVolumeInformation")]
        private static extern bool GetVolumeInformation(string test, StringBuilder Volume, int StringVolumeSize,
                ref int DNumber, ref int dfi, ref int dre, StringBuilder MaxComp, int StringMaxComSize);

        #region constructors
        public WinActivat()
        {
            InitializeComponent();

            _activationFilename = "activation.dat";
            _activationDatafilename = "licence.txt";
            _activationFolderAppData = "ProgramData";
            _subfolderProgramDataActivation = @"Freza Applet\Data";
            _activationFolderDefinedByUser = @"%PROGRAMDATA%";
            _iniRandom = 806185982;
            this.InitLabel();
        }

        #endregion
   
        #region Methodos
        private void InitLabel()
        {
            // The decoded string is not kept; only the computer code below is shown.
            this.ReadUnlockCode(); // retrieve "SerialKey"
            txtbComputerCode.Text = DecodeSerialMB(); // Compute the Computer Code
        }

        /// <summary>
        /// Generate the key files and record the activation key and the licence string in them in encoded format
        /// </summary>
        /// <param name="parActivationKey"> Activation key entered by the user</param>
        /// <param name="parLicenceString"> Licence string entered by the user</param>
        private void WriteActivationFiles(string parActivationKey, string parLicenceString)
        {
            // GetFilePath resolves both names directly inside the PROGRAMDATA folder.
            string strFileName = GetFilePath(_activationDatafilename);
            string strSerialKeyFileName = GetFilePath(_activationFilename);

            if (!File.Exists(strFileName))
                File.Create(strFileName).Close();
            if (!File.Exists(strSerialKeyFileName))
                File.Create(strSerialKeyFileName).Close();

            Encoding asciiCoding = Encoding.ASCII;
            byte[] unlockStrBytes = asciiCoding.GetBytes(parLicenceString);
            // Slot 0 holds the byte count and the rest hold each byte plus 32, e.g. "AB" gives
            // bytes 65,66 and so intIn = [2, 97, 98].
            int[] intIn = new int[unlockStrBytes.GetLength(0) + 1];
            int int0Index = 0;
            intIn[int0Index] = unlockStrBytes.GetLength(0);
            int0Index = 1;
            for (; int0Index <= unlockStrBytes.GetLength(0); int0Index++)
            {
                intIn[int0Index] = unlockStrBytes[int0Index - 1] + 32;
            }

            // The seed comes from the clock, so the filler values differ on each unlock.
            Random rd = new Random((int)DateTime.Now.Ticks);
            int[] randomIn = new int[10];
            randomIn[0] = rd.Next();
            randomIn[1] = rd.Next();
            randomIn[2] = rd.Next();
            randomIn[3] = rd.Next();
            randomIn[4] = rd.Next();
            parActivationKey = parActivationKey.Trim();
            // A blank key is replaced by a random number, so slot 5 always gets a value.
            if (parActivationKey.Length == 0)
            {
                parActivationKey = rd.Next().ToString();
            }
            // Convert.ToInt32 throws a FormatException or an OverflowException for a non-numeric
            // or out-of-range key; the two files created above stay in place.
            int intA = System.Convert.ToInt32(parActivationKey);
            randomIn[5] = intA;
            randomIn[6] = rd.Next();
            string strComputerCodeOrd = this.DecodeSerialMB();
            // Pads on the left with '8' to at least eight characters, e.g. "12345" becomes
            // "88812345"; a longer code keeps only its first eight digits.
            for (int ii = (int)strComputerCodeOrd.Length; ii < 8; ii++)
            {
                strComputerCodeOrd = "8" + strComputerCodeOrd;
            }
            randomIn[7] = System.Convert.ToInt32(strComputerCodeOrd.Substring(0, 8));
            randomIn[8] = rd.Next();
            randomIn[9] = rd.Next();
            FileStream fs1 = new FileStream(strFileName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write, System.IO.FileShare.None);
            BinaryWriter fs1Write = new BinaryWriter(fs1, asciiCoding);
            int i1;
            try
            {
                // Writes ten Int32 values, 40 bytes, followed by the -100 marker, 44 bytes in all;
                // write errors are swallowed and the writer is always closed.
                for (i1 = 0; i1 <= 9; i1++)
                {
                    fs1Write.Write(randomIn[i1]);
                }
                fs1Write.Write(-100); //Add an end sigh number, which will be used todistinguish when there is format transplant
            }
            catch { }
            finally
            {
                fs1Write.Close();
            }
            FileStream fs2 = new FileStream(strSerialKeyFileName, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write, System.IO.FileShare.None);
            BinaryWriter fs2Write = new BinaryWriter(fs2, asciiCoding);
            try
            {
                int0Index = 0;
                for (; int0Index <= intIn.GetLength(0) - 1; int0Index++)
                {
                    // Each value is written as a single byte, so the length prefix and every
                    // shifted character take one byte each, which is the layout ReadUnlockCode
                    // expects.
                    fs2Write.Write((byte)intIn[int0Index]);
                }
                fs2Write.Write(-100); //Add an end sigh number, which will be used todistinguish when there is format transplant
            }
            catch { }
            finally
            {
                fs2Write.Close();
            }
        }
        /// <summary>
        /// 解码得到电脑神系列号
        /// </summary>
        /// <returns>得到的电脑神系列号</returns>
        private string DecodeSerialMB()
        {
            string strVolume = null;

            StringBuilder volumeName = new StringBuilder(256), NTFS = new StringBuilder("", 256);

            int i = 0, ii = 0, iii = 0;

            // A null root path makes the call use the root of the current directory's volume; the
            // return value is not checked, so on failure i stays 0 and the code becomes
            // Math.Abs(_iniRandom).
            GetVolumeInformation(strVolume, volumeName, 256, ref i, ref ii, ref iii, NTFS, 256);
            // The result is the decimal text of a non-negative int, at most ten digits.
            string strUnlockCode = Math.Abs(i ^ _iniRandom).ToString();

            return strUnlockCode;
        }

        /// <summary>
        ///  解码得到解锁密码
        /// </summary>     
        private string ReadUnlockCode()
        {
            string strFileName = GetFilePath(_activationFilename);

            string strUnlockCode = "";

            // If the file is missing, an empty string is returned.
            if (File.Exists(strFileName))
            {
                Encoding asciiCoding = Encoding.ASCII;
                BinaryReader binReader = new BinaryReader(new FileStream
                (strFileName, FileMode.OpenOrCreate, FileAccess.Read, FileShare.None), asciiCoding);
                try
                {
                    byte[] intIn = new byte[1];
                    binReader.Read(intIn, 0, 1);
                    // The first byte is the character count n; n+1 bytes are then read from the
                    // start so the count byte and the characters share one buffer.
                    int int1OfCount = intIn[0] + 1;
                    byte[] intIn1 = new byte[int1OfCount];
                    binReader.BaseStream.Seek(0, SeekOrigin.Begin);
                    binReader.Read(intIn1, 0, int1OfCount);
                    char charC;
                    int int0Index = 1;
                    for (; int0Index <= int1OfCount; int0Index++)
                    {
                        // Undoes the +32 shift from WriteActivationFiles, e.g. bytes [2, 97, 98]
                        // give "AB"; an exception inside the try is swallowed and the characters
                        // decoded so far are returned.
                        charC = (char)(intIn1[int0Index] - 32);
                        strUnlockCode = strUnlockCode + charC.ToString();
                    }
                }
                catch { }
                finally
                {
                    binReader.Close();
                }
            }
            return strUnlockCode;
        }
        /// <summary>
        /// Generate a file path string
        /// </summary>
        /// <param name="parFileName">file name </param>
        /// <returns></returns>
        private string GetFilePath(string parFileName)
        {
            string strResult = "";

            // Paths are built from the PROGRAMDATA environment variable or the executing
            // assembly's folder; a name with no case returns an empty string.
            switch (parFileName)
            {
                case "licence.txt":
                    strResult = Environment.GetEnvironmentVariable("PROGRAMDATA").ToString()
                        + @"\" + _activationDatafilename;
                    break;
                case "activation.dat":
                    strResult = Environment.GetEnvironmentVariable("PROGRAMDATA").ToString()
                        + @"\" + _activationFilename;
                    break;
                case "ProgramData":
                    strResult = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName)
                        + @"\" + _activationFolderAppData;
                    break;
                case @"%USERPROFILE%":
                    strResult = Environment.GetEnvironmentVariable("PROGRAMDATA").ToString()
                        + @"\" + _subfolderProgramDataActivation + @"\" + _activationFolderDefinedByUser;
                    break;
                case @"%PROGRAMDATA%":
                    strResult = Environment.GetEnvironmentVariable("PROGRAMDATA").ToString()
                        + @"\" + _subfolderProgramDataActivation;
                    break;
                case "AppData":
                    strResult = Environment.GetEnvironmentVariable("PROGRAMDATA").ToString()
                        + @"\AppData\Local";
                    break;
            }

            return strResult;
        }
        #endregion

        #region Event Handler
        private void btnUnlock_Click(object sender, RoutedEventArgs e)
        {
            // The files are written before the window closes; an exception from
            // WriteActivationFiles leaves the window open.
            this.WriteActivationFiles(txtbActivationKey.Text, txtbLicenceString.Text);
            this.Close();
        }

        private void winAcitvate_Closing(object sender, CancelEventArgs e)
        {
        }
        #endregion
    }
}
