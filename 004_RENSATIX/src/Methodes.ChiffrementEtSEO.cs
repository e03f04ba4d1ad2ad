/*
 * Collects static helpers for the desktop client: string protection with Windows DPAPI and AES,
 * loading of a serialized settings file, drag-and-drop and selection of %token% placeholders
 * between a ListView and RichTextBoxes, and owner-drawn ListView headers. Background watcher loops
 * sleep, check a condition, then post a dialog to the main form through BeginInvoke so that all UI
 * work runs on its thread, and stop after posting once. The update check and the download
 * instructions both read a small text file from a Cloud Storage bucket, using a service-account
 * file named by an environment variable set just before the client is built. The remaining methods
 * build DevExpress ribbon sub-menus for attachments, with Open and, for local files, Remove
 * buttons.
 */
using ControlesRensatix;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using Google.Apis.Download;
using Google.Apis.Storage.v1.Data;
using Google.Cloud.Storage.V1;
using RENSATIX.CRM;
using RENSATIX.Entites;
using RENSATIX.Properties;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace RENSATIX
{
    public static partial class Methodes
    {
        /// <summary>
        /// Protects a SecureString with Windows DPAPI at machine scope and returns the result as
        /// Base64 text. The secret is first copied into a managed string and encoded as UTF-16
        /// (Encoding.Unicode), so DecryptString must decode with the same encoding and the same
        /// entropy value. With LocalMachine scope, any process on the same computer can unprotect
        /// the data, but another computer cannot.
        /// </summary>
        public static string EncryptString(SecureString input)
        {
            byte[] encryptedData = ProtectedData.Protect(
            Encoding.Unicode.GetBytes(ToInsecureString(input)),
                                                         entropy,
                                                         DataProtectionScope.LocalMachine);
            return Convert.ToBase64String(encryptedData);
        }

        /// <summary>
        /// Reverses EncryptString: Base64 text goes back to bytes, is unprotected with the same
        /// entropy and machine scope, and is decoded as UTF-16 into a read-only SecureString.
        /// </summary>
        public static SecureString DecryptString(string encryptedData)
        {
            try
            {
                byte[] decryptedData = ProtectedData.Unprotect(
                Convert.FromBase64String(encryptedData),
                                                               entropy,
                                                               DataProtectionScope.LocalMachine);
                return ToSecureString(Encoding.Unicode.GetString(decryptedData));
            }
            catch
            {
                // Any failure yields an empty SecureString rather than an exception, so callers
                // cannot tell a bad value from an empty secret. Failures include text that is not
                // Base64, data protected on another machine or with other entropy, and a null
                // argument.
                return new SecureString();
            }
        }

        /// <summary>
        /// Copies the characters one by one into a new SecureString; an empty string gives an empty
        /// one.
        /// </summary>
        public static SecureString ToSecureString(string input)
        {
            SecureString secure = new SecureString();
            foreach (char c in input)
            {
                secure.AppendChar(c);
            }
            // Sealing makes the result read-only, so a caller that later tries to append to it
            // gets an InvalidOperationException.
            secure.MakeReadOnly();
            return secure;
        }

        public static string ToInsecureString(SecureString input)
        {
            string returnValue = string.Empty;
            // The secret is copied into an unmanaged BSTR so that it can be read back as a managed
            // string; the returned string itself stays in ordinary managed memory.
            IntPtr ptr = Marshal.SecureStringToBSTR(input);
            try
            {
                returnValue = Marshal.PtrToStringBSTR(ptr);
            }
            finally
            {
                // ZeroFreeBSTR wipes the unmanaged copy before freeing it, and the finally block
                // makes this happen even if the read throws.
                Marshal.ZeroFreeBSTR(ptr);
            }
            return returnValue;
        }

        #region "Chiffrer / Dechiffrer"
        /// <summary>
        /// Encrypts text with AES using the caller's key and IV and returns the raw ciphertext.
        /// Aes.Create defaults to CBC mode with PKCS7 padding, and StreamWriter writes UTF-8
        /// without a byte order mark. The output length is therefore the byte count rounded up to
        /// the next 16-byte block: 5 ASCII characters give 16 bytes, and exactly 16 give 32.
        /// </summary>
        public static byte[] EncryptStringToBytes_Aes(string plainText, byte[] Key, byte[] IV)
        {
            // An empty string is refused with the same ArgumentNullException as null. Key and IV
            // must also have lengths AES accepts (16, 24 or 32 key bytes and 16 IV bytes), or the
            // setters below throw a CryptographicException.
            if (plainText == null || plainText.Length <= 0)
                throw new ArgumentNullException("plainText");
            if (Key == null || Key.Length == 0)
                throw new ArgumentNullException("Key");
            if (IV == null || IV.Length == 0)
                throw new ArgumentNullException("IV");

            byte[] encrypted;

            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Key = Key;
                aesAlg.IV = IV;
                ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                        {

                            swEncrypt.Write(plainText);
                        }
                        // Disposing the writer also closes the CryptoStream, which writes the
                        // final padded block. The array is therefore read only after the writer's
                        // using block has ended; reading it earlier would miss the last block.
                        encrypted = msEncrypt.ToArray();
                    }
                }
            }

            return encrypted;
        }

        /// <summary>
        /// Inverse of EncryptStringToBytes_Aes, so the key and IV must be the ones used to encrypt.
        /// A wrong key or altered bytes usually surface as a CryptographicException about padding,
        /// which is not caught here.
        /// </summary>
        public static string DecryptStringFromBytes_Aes(byte[] cipherText, byte[] Key, byte[] IV)
        {
            // Check arguments.
            if (cipherText == null || cipherText.Length == 0)
                throw new ArgumentNullException("cipherText");
            if (Key == null || Key.Length == 0)
                throw new ArgumentNullException("Key");
            if (IV == null || IV.Length == 0)
                throw new ArgumentNullException("IV");

            // Declare the string used to hold
            // the decrypted text.
            string plaintext = null;

            // Create an Aes object
            // with the specified key and IV.
            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Key = Key;
                aesAlg.IV = IV;

                // Create a decryptor to perform the stream transform.
                ICryptoTransform decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

                // Create the streams used for decryption.
                using (MemoryStream msDecrypt = new MemoryStream(cipherText))
                {
                    using (CryptoStream csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                    {
                        // The reader's default UTF-8 decoding matches the encoding the encrypting
                        // writer used.
                        using (StreamReader srDecrypt = new StreamReader(csDecrypt))
                        {

                            // Read the decrypted bytes from the decrypting stream
                            // and place them in a string.
                            plaintext = srDecrypt.ReadToEnd();
                        }
                    }
                }
            }

            return plaintext;
        }
        #endregion

        /// <summary>
        /// Loads an Info object from params\info.surf under the application folder with
        /// BinaryFormatter. A missing file, a FormatException or a stream that cannot be
        /// deserialized shows the message in a message box and returns null, so callers must handle
        /// null. Other errors reach the caller, such as a missing params folder
        /// (DirectoryNotFoundException) or a file holding another type (InvalidCastException).
        /// </summary>
        public static Info GetInfo()
        {
            try
            {
                Info infoTmp;

                BinaryFormatter formatter = new BinaryFormatter();
                using (FileStream fs = new FileStream(AppDomain.CurrentDomain.BaseDirectory + "params" + @"\" + @"info.surf", FileMode.Open, FileAccess.Read))
                    infoTmp = (Info)formatter.Deserialize(fs);
                return infoTmp;
            }
            catch (FileNotFoundException ex) { MessageBox.Show(ex.Message); return null; }
            catch (FormatException ex) { MessageBox.Show(ex.Message); return null; }
            catch (SerializationException ex) { MessageBox.Show(ex.Message); return null; }
        }

        /// <summary>
        /// Drag-enter handler for the SEO rich text boxes: only plain text data is accepted, as a
        /// copy, and anything else shows the no-drop cursor.
        /// </summary>
        public static void SEO_RichTextBox_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Inserts the dropped text at the caret of the RichTextBox that raised the event by
        /// splitting Text around SelectionStart. With "abcd", the caret at 2 and "%Nom%" dropped,
        /// the text becomes "ab%Nom%cd". Selected text is kept, because it is part of the
        /// right-hand piece. The sender must be a RichTextBox; otherwise the as cast gives null and
        /// the next line throws.
        /// </summary>
        public static void SEO_RichTextBox_DragDrop(object sender, DragEventArgs e)
        {
            RichTextBox control = (sender as RichTextBox);
            int insertPosition = control.SelectionStart;

            string remainingText = control.Text.Substring(insertPosition);
            control.Text = control.Text.Substring(0, insertPosition);

            control.Text = control.Text + e.Data.GetData(DataFormats.Text).ToString();
            control.Text = control.Text + remainingText;
        }

        /// <summary>
        /// Starts a drag of the first selected item's text wrapped in percent signs, so "Nom" is
        /// dragged as "%Nom%", the token form that the rich text handlers insert and select. With
        /// nothing selected, no drag starts. The drag is started from the list's parent control.
        /// </summary>
        public static void SEO_ListView_ItemDrag(object sender, ItemDragEventArgs e)
        {
            ListView lstView = (sender as ListView);
            if (!(lstView.SelectedItems.Count > 0))
                return;
            lstView.Parent.DoDragDrop(string.Format("%{0}%", lstView.SelectedItems[0].Text), DragDropEffects.All);
        }

        /// <summary>
        /// When a selected range sits between two percent signs, widens the selection to cover them
        /// so that the token is selected whole. For "ab%Nom%cd" with "Nom" selected (start 3,
        /// length 3), the characters at 2 and 6 are both '%', and the selection becomes start 2,
        /// length 5, which is "%Nom%".
        /// </summary>
        public static void SEO_RichTextBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            RichTextBox control = (sender as RichTextBox);

            // Only a single left-button event with at least two characters selected and at least
            // one character before them goes further. SelectionStart > 0 keeps the index
            // SelectionStart - 1 in range.
            if (!(e.Clicks == 1 &&
                e.Button == MouseButtons.Left &&
                control.SelectionLength > 1 &&
                control.SelectionStart > 0))
                return;

            // A selection that reaches the end of the text has no following character to test, so
            // it stops here; this keeps the second index below TextLength.
            if (!(control.SelectionStart + control.SelectionLength < control.TextLength))
                return;

            if ((control.Text[control.SelectionStart - 1] == '%') && (control.Text[control.SelectionStart + control.SelectionLength] == '%'))
            {
                control.SelectionStart -= 1;
                control.SelectionLength += 2;
            }
        }

        /// <summary>
        /// Owner-draw header painter: fills the header with a fixed RGB colour and writes its text
        /// in white with the shared bfont, left-aligned and centred vertically within the header
        /// bounds.
        /// </summary>
        public static void ListView_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            SolidBrush headerBackBrush = new SolidBrush(Color.FromArgb(22, 165, 220));
            SolidBrush headerTextBrush = new SolidBrush(Color.White);
            e.Graphics.FillRectangle(headerBackBrush, e.Bounds);

            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Near;
            format.LineAlignment = StringAlignment.Center;
            e.Graphics.DrawString(e.Header.Text, bfont, headerTextBrush, e.Bounds, format);

            // The brushes and the format are created on each paint and disposed here, so nothing
            // is kept between paints.
            headerBackBrush.Dispose();
            headerTextBrush.Dispose();
            format.Dispose();
        }

        /// <summary>
        /// With owner drawing on, these two handlers hand items and sub-items back to the standard
        /// renderer, so only the column headers are custom-painted.
        /// </summary>
        public static void ListViewDrawItem(object sender, DrawListViewItemEventArgs e)
        {
            e.DrawDefault = true;
        }

        public static void ListViewDrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// Runs a window's watcher for the life of that window: an error is traced and the watcher
        /// starts again after its usual wait. Once the window is disposed, an error (or a thread
        /// abort) ends it.
        /// </summary>
        public static void RelancerApresErreur(Form fenetre, Action surveillance, int attente)
        {
            // A normal return from the watcher does not end the loop: it is called again at once,
            // without waiting.
            while (true)
            {
                try
                {
                    surveillance();
                }
                catch (Exception ex) when (!fenetre.IsDisposed)
                {
                    // The filter is evaluated before the stack unwinds. While the window is alive,
                    // the error is traced and the loop waits attente milliseconds before
                    // restarting.
                    System.Diagnostics.Trace.TraceError(ex.ToString());
                    Thread.Sleep(attente);
                }
            }
        }

        /// <summary>
        /// Background loop that, after each wait, asks the web service for the client's active
        /// connections. If the current user is no longer among them, it shows the disconnected-user
        /// dialog on the main form once and ends. The argument must be the main Form, and the wait
        /// comes first, so the first check happens only after a full period.
        /// </summary>
        public static void thVerifierSiUsagerDeconnecte10Minutes(object mdiParent)
        {
            //Durée d’attente 4 heures
            const int millisecondsSleep = 14400000;

            while (true)
            {
                Thread.Sleep(millisecondsSleep);

                // The list starts empty, so a null or failed response leaves no connections, and
                // the user is then treated as disconnected.
                List<UserSql.Licence> connexions = new List<UserSql.Licence>();
                Entites.Usager.License licenseCourante = Entites.Usager.License.complete;

                if (Auth.UsagerComptoir != null)
                    licenseCourante = Auth.UsagerComptoir.Licence;
                else if (Auth.Usager != null)
                    licenseCourante = Auth.Usager.Licence;
                else
                    licenseCourante = Entites.Usager.License.complete;

                // Blocks this background thread while the request and, below, the JSON body read
                // (.Result) complete; the UI thread is not involved.
                System.Net.Http.HttpResponseMessage response_ = UserSql.GetAllConnexionParIdClient(Util.IdClientRensatix);
                if (response_ != null)
                    if (response_.IsSuccessStatusCode)
                        connexions = System.Net.Http.HttpContentExtensions.ReadAsAsync<List<UserSql.Licence>>(response_.Content).Result;


                // A match needs the same user id and the same company name, compared in lower
                // case. The supervisor account is never reported as disconnected, even when no
                // match is found.
                if ((connexions.Find(c => c.IdUsagerRensatix == Util.IdUsagerRensatix
                                    && c.Compagnie.ToLower() == Util.DatabaseLoggedOn.ToLower())) == null 
                    && (Auth.Usager == null || Auth.Usager.NomUsager.ToLower() != "supervisor"))
                {
                    ((Form)mdiParent).BeginInvoke((MethodInvoker)(() =>
                    {
                        // Built inside BeginInvoke so that the dialog is created and shown modally
                        // on the UI thread that owns the main form; this thread does not wait for
                        // it.
                        frmMsgUsagerDeconnecte ussagerDeconnecte = new frmMsgUsagerDeconnecte((Form)mdiParent);
                        ussagerDeconnecte.ShowDialog();
                    }));

                    // Leaving the loop ends the watcher, so the dialog appears at most once per
                    // thread.
                    break;
                }
            }

        }

        /// <summary>
        /// Reports whether the update bucket names a newer version than the running client. It
        /// reads the first line of the update text file, removes the dots from both version strings
        /// and compares them as integers. A client "3.2.1" gives 321 and a file line "3.3.0" gives
        /// 330, so 330 &gt; 321 returns true. An empty line or an empty client version returns
        /// false.
        /// </summary>
        public static bool NouvelleVersionDisponible()
        {
            string version = Util.GetClientVersion();

            try
            {
                //On vérifie qu'on utilise pas un fichier de config différent sur le serveur en localhost
                Configuration appConfig = Util.GetConfiguration(null);
                // A configuration holding an IpAddress setting turns off the check entirely, and
                // no update is reported.
                if (appConfig != null && appConfig.AppSettings.Settings["IpAddress"] != null)
                    return false;

                //Fichier update 
                Environment.SetEnvironmentVariable("GOOGLE_APPLICATION_CREDENTIALS", AppDomain.CurrentDomain.BaseDirectory + @"\params\" + "rensatix-storage.json");
                // The builder picks up the service-account file through the
                // GOOGLE_APPLICATION_CREDENTIALS variable set just before, so that line must run
                // first. The variable stays set for the rest of the process.
                StorageClient storageClient = new StorageClientBuilder { EmulatorDetection = Google.Api.Gax.EmulatorDetection.EmulatorOrProduction }.Build();

                string fichierUpdate = string.Empty;

                using (MemoryStream memoryStream = new MemoryStream())
                {
                    Google.Apis.Storage.v1.Data.Object objectResult;//L'objet sur le bucket en lui même
                    // The object named by URL_FTP_TEXT_FILE in the rensatix-update bucket is
                    // downloaded whole into memory.
                    objectResult = storageClient.DownloadObject("rensatix-update", URL_FTP_TEXT_FILE, memoryStream);
                    // Rewinding is needed because the download leaves the position at the end of
                    // the stream.
                    memoryStream.Seek(0, SeekOrigin.Begin);

                    using (var reader = new StreamReader(memoryStream, Encoding.UTF8))
                    {
                        fichierUpdate = reader.ReadLine();
                    }

                }

                //Comparer selon la version courante.
                if (!string.IsNullOrWhiteSpace(fichierUpdate) && !string.IsNullOrWhiteSpace(version))
                {
                    // A line that is not numeric once its dots are gone raises a FormatException.
                    // That type is not among the two caught below, so it reaches the caller.
                    int versionMiseAJour = Convert.ToInt32(fichierUpdate.Replace(".", ""));
                    int versionClientConvert = Convert.ToInt32(version.Replace(".", ""));

                    if (versionMiseAJour > versionClientConvert)
                        return true;
                }
            }
            catch (System.Net.WebException)
            {

            }
            catch (System.Net.Http.HttpRequestException)
            {

            }

            // Only network failures of the two caught kinds are swallowed; they are reported as no
            // update.
            return false;
        }
        /// <summary>
        /// Hourly update watcher: sleeps first, then checks. When a newer version exists, it posts
        /// the new-version dialog to the main form and stops, and choosing OK in that dialog quits
        /// the application. An exception from the check is not caught here and ends the method.
        /// </summary>
        public static void thVerifierSiNouvelleMiseAJour1Heure(object mdiParent)
        {
            //Durée d’attente 1 heure
            const int millisecondsSleep = 3600000;

            while (true)
            {
                Thread.Sleep(millisecondsSleep);

                if (NouvelleVersionDisponible())
                {
                    ((Form)mdiParent).BeginInvoke((MethodInvoker)(() =>
                    {
                        frmMsgNouvelleVersionDispo nouvelleMiseAJour = new frmMsgNouvelleVersionDispo((Form)mdiParent);
                        if (nouvelleMiseAJour.ShowDialog() == DialogResult.OK)
                            Application.Exit();
                    }));

                    break;
                }
            }

        }
        /// <summary>
        /// Works like the hourly watcher, with a 30-second period, so a newer version is noticed
        /// within about half a minute.
        /// </summary>
        public static void thVerifierSiNouvelleMiseAJour30Secondes(object mdiParent)
        {
            //Durée d’attente 30 Secondes
            const int millisecondsSleep = 30000;

            while (true)
            {
                Thread.Sleep(millisecondsSleep);

                if (NouvelleVersionDisponible())
                {
                    ((Form)mdiParent).BeginInvoke((MethodInvoker)(() =>
                    {
                        frmMsgNouvelleVersionDispo nouvelleMiseAJour = new frmMsgNouvelleVersionDispo((Form)mdiParent);
                        if (nouvelleMiseAJour.ShowDialog() == DialogResult.OK)
                            Application.Exit();
                    }));

                    break;
                }
            }

        }

        public static InstructionsTelechargement? GetInstructionsTelechargement()
        {
            try
            {
                // As in NouvelleVersionDisponible, the credentials variable must be set before the
                // client is built.
                Environment.SetEnvironmentVariable("GOOGLE_APPLICATION_CREDENTIALS", AppDomain.CurrentDomain.BaseDirectory + @"\params\" + "rensatix-storage.json");
                StorageClient storageClient = new StorageClientBuilder { EmulatorDetection = Google.Api.Gax.EmulatorDetection.EmulatorOrProduction }.Build();

                InstructionsTelechargement instructionsTelechargement = new InstructionsTelechargement();

                string textLine;
                string content = string.Empty;
                string executablePathx64 = string.Empty;
                string version = string.Empty;


                using (MemoryStream memoryStream = new MemoryStream())
                {
                    Google.Apis.Storage.v1.Data.Object objectResult;//L'objet sur le bucket en lui même
                    objectResult = storageClient.DownloadObject("rensatix-update", URL_FTP_TEXT_FILE, memoryStream);
                    memoryStream.Seek(0, SeekOrigin.Begin);

                    using (var reader = new StreamReader(memoryStream, Encoding.UTF8))
                    {
                        int lineIndex = 0;
                        while ((textLine = reader.ReadLine()) != null)
                        {
                            if (lineIndex == 0) { version = textLine; lineIndex++; }
                            else if (lineIndex == 1) { executablePathx64 = textLine; lineIndex++; }
                            else if (lineIndex == 2) { content = textLine; break; }
                        }

                    }

                }

                instructionsTelechargement.ExecutablePath = content;
                instructionsTelechargement.ExecutablePathx64 = executablePathx64;
                // The file name is built from the version with only its first dot removed, for
                // example "3.2" gives "rensatixv32 x86.exe". A version without a dot makes IndexOf
                // return -1 and Remove throw, which the catch below turns into a message and a
                // null result.
                instructionsTelechargement.ExecutableName = "rensatixv" + version.Remove(version.IndexOf('.'),1) + " x86.exe";
                // The 64-bit name drops the " x86" suffix, so "3.2" gives "rensatixv32.exe".
                instructionsTelechargement.ExecutableNamex64 = "rensatixv" + version.Remove(version.IndexOf('.'), 1) + ".exe";
                // Both files go to the same download folder, which is resolved once.
                string downloadsPath = GetUserDownloadPath();
                instructionsTelechargement.UserDownloadPath = Path.Combine(downloadsPath, instructionsTelechargement.ExecutableName);
                instructionsTelechargement.UserDownloadPathx64 = Path.Combine(downloadsPath, instructionsTelechargement.ExecutableNamex64);

                return instructionsTelechargement;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Finds a folder to save downloads in and returns the first candidate that exists as a
        /// directory. The order is the User Shell Folders registry value, the Shell Folders value
        /// for the same identifier, Downloads and then Téléchargements under the user profile, and
        /// the Documents folder. If none exists, it returns the temp folder without checking it.
        /// </summary>
        private static string GetUserDownloadPath()
        {
            //Le path par défaut
            string downloadsPath = Environment.ExpandEnvironmentVariables(
            Convert.ToString(Microsoft.Win32.Registry.GetValue(@"HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Explorer\User Shell Folders", "{374DE290-123F-4565-9164-39C4925E467B}", string.Empty)));
            // Values under User Shell Folders can hold variables such as %USERPROFILE%, which is
            // why the first value is expanded. A missing key or value reads as null, which
            // Convert.ToString turns into an empty string, and Directory.Exists returns false for
            // it, so the search moves on.
            if (Directory.Exists(downloadsPath))
                return downloadsPath;

            //Si pas trouvé celui-ci, on essaie le bon mais...
            downloadsPath = Convert.ToString(Microsoft.Win32.Registry.GetValue(@"HKEY_CURRENT_USER\Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders", "{374DE290-123F-4565-9164-39C4925E467B}", string.Empty));
            // This second value is used as read, without expanding variables.
            if (Directory.Exists(downloadsPath))
                return downloadsPath;

            //Si pas trouvé celui-ci, on essaie d'autre chemins connus
            var userName = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            if (!string.IsNullOrWhiteSpace(userName))
            {
                string path = Path.Combine(userName, "Downloads");
                if (Directory.Exists(path))
                    return path;

                string pathFrancais = Path.Combine(userName, "Téléchargements");
                if (Directory.Exists(pathFrancais))
                    return pathFrancais;
            }

            //Si pas trouvé ceux-ci, on essaie les chemin un chemin standard du système
            string personalPathDocuments = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            if (Directory.Exists(personalPathDocuments))
                return personalPathDocuments;

            //Si pas trouvé aucun de ceux-ci, on retourne le temp.
            return Path.GetTempPath();
        }

        /// <summary>
        /// Downloads a bucket object into the caller's stream and rewinds it so the caller can read
        /// from the start, so the stream must be writable and seekable. Unlike the two methods
        /// above, this one does not set the credentials variable. It works with whatever default
        /// credentials the process already has, such as the variable those methods leave set.
        /// </summary>
        public static void DownloadFileFromBucket(Stream stream, string bucket, string filename)
        {
            StorageClient storageClient = new StorageClientBuilder { EmulatorDetection = Google.Api.Gax.EmulatorDetection.EmulatorOrProduction }.Build();
            storageClient.DownloadObject(bucket, filename, stream);

            stream.Seek(0, SeekOrigin.Begin);
        }

        #region "Controls"

        /// <summary>
        /// Placeholder colouring for a DevExpress TextEdit: whitespace-only text is cleared to
        /// null, a null value is shown in the grey text colour, and any other value uses the normal
        /// text colour. If clearing the value raises this handler again, the first test no longer
        /// matches, so it does not repeat. The (string) cast expects the edit value to be a string.
        /// </summary>
        public static void TextEditValueChanged_PlaceholderColor(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.TextEdit textEdit = (sender as DevExpress.XtraEditors.TextEdit);

            if (textEdit.EditValue != null && string.IsNullOrWhiteSpace((string)textEdit.EditValue))
                textEdit.EditValue = null;

            if (textEdit.EditValue == null)
                textEdit.ForeColor = SystemColors.GrayText;
            else
                textEdit.ForeColor = SystemColors.ControlText;

        }

        /// <summary>
        /// For each file chosen in the dialog, adds a sub-menu to the ribbon page group, named
        /// after the file and holding Open and Remove buttons, then initialises and shows the
        /// ribbon. Item names are numbered from 1 in each call: PJ1, ouvrir1, retirer1, then PJ2
        /// and so on.
        /// </summary>
        public static void AjouterPieceJointe(OpenFileDialog opnFleDlg, DevExpress.XtraBars.Ribbon.RibbonControl ribbon, RibbonPageGroup pageGroup, ImageList imageList)
        {
            for (int count = 0; count < opnFleDlg.FileNames.Length; ++count)
            {
                BarSubItem btnPieceJointe = new BarSubItem(ribbon.Manager, $"PJ{count + 1}");
                pageGroup.ItemLinks.Add(btnPieceJointe);
                // The caption shows only the file name, while the Tag holds the full path, which
                // the click handler can read from the item.
                btnPieceJointe.Caption = opnFleDlg.SafeFileNames[count];
                btnPieceJointe.RibbonStyle = RibbonItemStyles.SmallWithText;
                btnPieceJointe.Tag = opnFleDlg.FileNames[count];
                btnPieceJointe.ItemDoubleClick += PiecesJointeClick;
                try
                {
                    FileInfo fi = new FileInfo(opnFleDlg.FileNames[count]);
                    // The icon is chosen by extension key in the image list. An exact key wins,
                    // .docx and .xlsx fall back to the .doc and .xls images, and anything else
                    // uses .lnk. IndexOfKey returns -1 for an absent key. The catch covers a path
                    // that FileInfo cannot parse, which also falls back to .lnk.
                    if (imageList.Images.ContainsKey(fi.Extension))
                        btnPieceJointe.LargeImageIndex = imageList.Images.IndexOfKey(fi.Extension);
                    else if (fi.Extension == ".docx")
                        btnPieceJointe.LargeImageIndex = imageList.Images.IndexOfKey(".doc");
                    else if (fi.Extension == ".xlsx")
                        btnPieceJointe.LargeImageIndex = imageList.Images.IndexOfKey(".xls");
                    else
                        btnPieceJointe.LargeImageIndex = imageList.Images.IndexOfKey(".lnk");
                }
                catch (Exception)
                {
                    btnPieceJointe.LargeImageIndex = imageList.Images.IndexOfKey(".lnk");
                }
                BarButtonItem btnPieceJointeOuvrir = new BarButtonItem(ribbon.Manager, $"ouvrir{count + 1}");
                btnPieceJointe.ItemLinks.Add(btnPieceJointeOuvrir);
                btnPieceJointeOuvrir.Tag = opnFleDlg.FileNames[count];
                btnPieceJointeOuvrir.ImageIndex = 0;
                btnPieceJointeOuvrir.Caption = Langue.IsAnglais() ? "Open" : "Ouvrir";
                btnPieceJointeOuvrir.ItemClick += PiecesJointeClick;

                BarButtonItem btnPieceJointeRetirer = new BarButtonItem(ribbon.Manager, $"retirer{count + 1}");
                // The true argument begins a new group, so a separator is drawn between Open and
                // Remove.
                btnPieceJointe.ItemLinks.Add(btnPieceJointeRetirer, true);
                // The Remove button carries the page group in its Tag instead of a path, so its
                // handler can reach the group the attachment was added to.
                btnPieceJointeRetirer.Tag = pageGroup;
                btnPieceJointeRetirer.ImageIndex = 1;
                btnPieceJointeRetirer.Caption = Langue.IsAnglais() ? "Remove" : "Retirer";
                btnPieceJointeRetirer.ItemClick += RetirerPieceJointe;
            }
            ribbon.ForceInitialize();
            ribbon.Visible = true;
        }
        /// <summary>
        /// Builds the same menus as the dialog overload of AjouterPieceJointe and also returns the
        /// file names joined by ", " for an e-mail message. "a.pdf" and "b.docx" give "a.pdf,
        /// b.docx", and no files give an empty string.
        /// </summary>
        public static string AjouterPieceJointeToString(OpenFileDialog opnFleDlg, DevExpress.XtraBars.Ribbon.RibbonControl ribbon, RibbonPageGroup pageGroup, ImageList imageList)
        {
            string msgCourriel = "";
            for (int count = 0; count < opnFleDlg.FileNames.Length; ++count)
            {
                BarSubItem btnPieceJointe = new BarSubItem(ribbon.Manager, $"PJ{count + 1}");
                pageGroup.ItemLinks.Add(btnPieceJointe);
                btnPieceJointe.Caption = opnFleDlg.SafeFileNames[count];
                btnPieceJointe.RibbonStyle = RibbonItemStyles.SmallWithText;
                btnPieceJointe.Tag = opnFleDlg.FileNames[count];
                btnPieceJointe.ItemDoubleClick += PiecesJointeClick;
                // The last name gets no trailing separator.
                if ((count + 1) == opnFleDlg.FileNames.Length)
                {
                    msgCourriel += opnFleDlg.SafeFileNames[count];
                }
                else
                {
                    msgCourriel += opnFleDlg.SafeFileNames[count] + ", ";
                }

                try
                {
                    FileInfo fi = new FileInfo(opnFleDlg.FileNames[count]);
                    if (imageList.Images.ContainsKey(fi.Extension))
                        btnPieceJointe.LargeImageIndex = imageList.Images.IndexOfKey(fi.Extension);
                    else if (fi.Extension == ".docx")
                        btnPieceJointe.LargeImageIndex = imageList.Images.IndexOfKey(".doc");
                    else if (fi.Extension == ".xlsx")
                        btnPieceJointe.LargeImageIndex = imageList.Images.IndexOfKey(".xls");
                    else
                        btnPieceJointe.LargeImageIndex = imageList.Images.IndexOfKey(".lnk");
                }
                catch (Exception)
                {
                    btnPieceJointe.LargeImageIndex = imageList.Images.IndexOfKey(".lnk");
                }
                BarButtonItem btnPieceJointeOuvrir = new BarButtonItem(ribbon.Manager, $"ouvrir{count + 1}");
                btnPieceJointe.ItemLinks.Add(btnPieceJointeOuvrir);
                btnPieceJointeOuvrir.Tag = opnFleDlg.FileNames[count];
                btnPieceJointeOuvrir.ImageIndex = 0;
                btnPieceJointeOuvrir.Caption = Langue.IsAnglais() ? "Open" : "Ouvrir";
                btnPieceJointeOuvrir.ItemClick += PiecesJointeClick;

                BarButtonItem btnPieceJointeRetirer = new BarButtonItem(ribbon.Manager, $"retirer{count + 1}");
                btnPieceJointe.ItemLinks.Add(btnPieceJointeRetirer, true);
                btnPieceJointeRetirer.Tag = pageGroup;
                btnPieceJointeRetirer.ImageIndex = 1;
                btnPieceJointeRetirer.Caption = Langue.IsAnglais() ? "Remove" : "Retirer";
                btnPieceJointeRetirer.ItemClick += RetirerPieceJointe;
            }
            ribbon.ForceInitialize();
            ribbon.Visible = true;
            return msgCourriel;
        }

        /// <summary>
        /// Builds menus for attachments stored with a CRM e-mail history entry. The Tag is the
        /// attachment object itself rather than a path, and the extension comes from its Extension
        /// property. Only an Open button is added; there is no Remove button.
        /// </summary>
        public static void AjouterPieceJointe(List<RENSATIX.CRM.VmHistoriqueCourriel.PieceJointe> lstPjs, DevExpress.XtraBars.Ribbon.RibbonControl ribbon, RibbonPageGroup pageGroup, ImageList imageList)
        {
            foreach (RENSATIX.CRM.VmHistoriqueCourriel.PieceJointe pj in lstPjs)
            {
                // The number comes from IndexOf, which returns the first equal element, so an
                // attachment listed twice gets the same number both times.
                BarSubItem btnPieceJointe = new BarSubItem(ribbon.Manager, $"PJ{lstPjs.IndexOf(pj) + 1}");
                pageGroup.ItemLinks.Add(btnPieceJointe);
                btnPieceJointe.Tag = pj;
                btnPieceJointe.Caption = pj.Nom;
                btnPieceJointe.RibbonStyle = RibbonItemStyles.SmallWithText;
                btnPieceJointe.ItemDoubleClick += PiecesJointeClick;

                try
                {
                    if (imageList.Images.ContainsKey(pj.Extension))
                        btnPieceJointe.LargeImageIndex = imageList.Images.IndexOfKey(pj.Extension);
                    else if (pj.Extension == ".docx")
                        btnPieceJointe.LargeImageIndex = imageList.Images.IndexOfKey(".doc");
                    else if (pj.Extension == ".xlsx")
                        btnPieceJointe.LargeImageIndex = imageList.Images.IndexOfKey(".xls");
                    else
                        btnPieceJointe.LargeImageIndex = imageList.Images.IndexOfKey(".lnk");
                }
                catch (Exception)
                {
                    btnPieceJointe.LargeImageIndex = imageList.Images.IndexOfKey(".lnk");
                }


                BarButtonItem btnPieceJointeOuvrir = new BarButtonItem(ribbon.Manager, $"ouvrir{lstPjs.IndexOf(pj) + 1}");
                btnPieceJointe.ItemLinks.Add(btnPieceJointeOuvrir);
                btnPieceJointeOuvrir.Tag = pj;
                btnPieceJointeOuvrir.ImageIndex = 0;
                btnPieceJointeOuvrir.Caption = Langue.IsAnglais() ? "Open" : "Ouvrir";
                btnPieceJointeOuvrir.ItemClick += PiecesJointeClick;
            }
            ribbon.ForceInitialize();
            ribbon.Visible = true;
        }

        /// <summary>
        /// Works like the CRM overload, for attachments of an accounting client note, again with
        /// the attachment object as Tag and only an Open button.
        /// </summary>
        public static void AjouterPieceJointe(List<RENSATIX.Comptabilite.Client.Note.PieceJointe> lstPjs, DevExpress.XtraBars.Ribbon.RibbonControl ribbon, RibbonPageGroup pageGroup, ImageList imageList)
        {
            foreach (RENSATIX.Comptabilite.Client.Note.PieceJointe pj in lstPjs)
            {
                BarSubItem btnPieceJointe = new BarSubItem(ribbon.Manager, $"PJ{lstPjs.IndexOf(pj) + 1}");
                pageGroup.ItemLinks.Add(btnPieceJointe);
                btnPieceJointe.Tag = pj;
                btnPieceJointe.Caption = pj.Nom;
                btnPieceJointe.RibbonStyle = RibbonItemStyles.SmallWithText;
                btnPieceJointe.ItemDoubleClick += PiecesJointeClick;

                try
                {
                    if (imageList.Images.ContainsKey(pj.Extension))
                        btnPieceJointe.LargeImageIndex = imageList.Images.IndexOfKey(pj.Extension);
                    else if (pj.Extension == ".docx")
                        btnPieceJointe.LargeImageIndex = imageList.Images.IndexOfKey(".doc");
                    else if (pj.Extension == ".xlsx")
                        btnPieceJointe.LargeImageIndex = imageList.Images.IndexOfKey(".xls");
                    else
                        btnPieceJointe.LargeImageIndex = imageList.Images.IndexOfKey(".lnk");
                }
                catch (Exception)
                {
                    btnPieceJointe.LargeImageIndex = imageList.Images.IndexOfKey(".lnk");
                }


                BarButtonItem btnPieceJointeOuvrir = new BarButtonItem(ribbon.Manager, $"ouvrir{lstPjs.IndexOf(pj) + 1}");
                btnPieceJointe.ItemLinks.Add(btnPieceJointeOuvrir);
                btnPieceJointeOuvrir.Tag = pj;
                btnPieceJointeOuvrir.ImageIndex = 0;
                btnPieceJointeOuvrir.Caption = Langue.IsAnglais() ? "Open" : "Ouvrir";
                btnPieceJointeOuvrir.ItemClick += PiecesJointeClick;
            }
            ribbon.ForceInitialize();
            ribbon.Visible = true;
        }

        #endregion
    }
}
