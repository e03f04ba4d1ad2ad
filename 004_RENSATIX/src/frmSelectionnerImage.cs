/*
 * Lets the user link product images to one combination: picking from the images already stored,
 * uploading image files, or registering an image URL. Which constructor ran fixes the mode for the
 * whole form: merchant mode reads and writes through a `Connexion` opened around each batch of
 * calls, while local mode calls the default database objects directly. `Chargement` fills an
 * ImageList and a ListView side by side, stores each image id in the item's `Tag`, and the
 * selection handler reads those ids back. Selection, file upload and local URL registration pass
 * image ids to `EnregistrerImageCombinaison`, which uses `imgCount` as the running display order,
 * and each of them then closes the form.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre;
using static RENSATIX.Entites.Produit.Option;
using RENSATIX.Properties;
using RENSATIX.Strings.en_CA;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Image = System.Drawing.Image;

namespace RENSATIX
{
    public partial class frmSelectionnerImage : QRibbonForm
    {
        #region Variable

        /// <summary>
        /// Only one of these two fields is assigned, by whichever constructor ran. Every method
        /// tests `combinaisonMarchand` for null to choose its branch, so the local branches rely on
        /// `combinaison` being set.
        /// </summary>
        private Combinaison combinaison = null;
        private Solvaria_Regroupement.ProduitMarchand.Option.Combinaison combinaisonMarchand = null;

        /// <summary>
        /// Number of images the caller says are already linked. Each insert uses imgCount + 1 as
        /// the order and then increments it, so starting from 3, two inserts get orders 4 and 5.
        /// </summary>
        private int imgCount = 0;

        #endregion

        #region Constructeur

        /// <summary>
        /// Local mode. The order of calls matters: `InitializeComponent` creates the controls that
        /// `ChargerTraduction` retitles and `Chargement` fills.
        /// </summary>
        public frmSelectionnerImage(Combinaison combinaison, int imgCount)
        {
            this.InitializeComponent();

            this.combinaison = combinaison;
            this.imgCount = imgCount;

            this.ChargerTraduction();

            this.Chargement();
        }

        /// <summary>
        /// Merchant mode, with the same order of initialisation as the local constructor.
        /// </summary>
        public frmSelectionnerImage(Solvaria_Regroupement.ProduitMarchand.Option.Combinaison combinaisonMarchand, int imgCount)
        {
            this.InitializeComponent();

            this.combinaisonMarchand = combinaisonMarchand;
            this.imgCount = imgCount;

            this.ChargerTraduction();

            this.Chargement();
        }

        #endregion

        #region Méthode

        /// <summary>
        /// Only English replaces text. Otherwise the French titles set at design time stay as they
        /// are.
        /// </summary>
        private void ChargerTraduction()
        {
            if (Langue.IsAnglais())
            {
                this.Text = "Select an image";
                this.qitmSelectionner.Title = "Select";
                this.qitmTeleverserImage.Title = "Upload new image";
                this.label1.Text = "Product Images";
            }
        }

        private void Chargement()
        {
            // The `MultiImageVariant` setting overrides the designer's `MultiSelect = false`, so
            // several images can be selected only when this setting allows it.
            ParametreEnLigne paramEnLigne = new ParametreEnLigne(null, null, true);

            this.lstViewImgEnLigne.MultiSelect = paramEnLigne.MultiImageVariant;

            if (this.combinaisonMarchand != null)
            {
                using (Connexion con = new Connexion(true))
                {
                    con.MySqlCommande.Connection.Open();

                    // Each approved image of the master product is decoded from its bytes and
                    // appended to the ImageList. The item then points to it by Images.Count - 1,
                    // which is the index of the image just added; the third image appended gets
                    // index 2.
                    foreach (Solvaria_Regroupement.ProduitMarchand.Image img in Singleton.GetInstance.GetDatabase2.GetSolvaRia.GetLstImageProduitApprouve(con.MySqlCommande, this.combinaisonMarchand.IdProduitMaitre))
                    {
                        using (MemoryStream ms = new MemoryStream(img.ByteImage))
                        {
                            this.imgLstPhotoEnLigne.Images.Add(System.Drawing.Image.FromStream(ms));

                            System.Windows.Forms.ListViewItem list = new System.Windows.Forms.ListViewItem(img.AltText, this.imgLstPhotoEnLigne.Images.Count - 1);

                            // The selection handler casts `Tag` back to an int to link the image,
                            // and the double-click handler compares it with the stored ids.
                            list.Tag = img.IdMarchandImage;

                            this.lstViewImgEnLigne.Items.Add(list);
                        }
                    }

                    con.MySqlCommande.Connection.Close();
                }

                // The border stays only around an empty list.
                if (this.lstViewImgEnLigne.Items.Count > 0)
                    this.lstViewImgEnLigne.BorderStyle = BorderStyle.None;
            }
            else
            {
                // Blob images are decoded the same way as merchant images. URL images show a
                // placeholder icon with the URL as the item text. Entries of any other type get no
                // item.
                foreach (RENSATIX.Entites.Image img in Singleton.GetInstance.GetDatabase.GetImage.GetLstImageEnLigne(this.combinaison.IdProduitMaitre, RENSATIX.Entites.Image.Entite.produit, null, null))
                {
                    if (img.TypeDeImage == RENSATIX.Entites.Image.TypeImage.blob)
                    {
                        using (MemoryStream ms = new MemoryStream(img.ByteImage))
                        {
                            this.imgLstPhotoEnLigne.Images.Add(Image.FromStream(ms));

                            System.Windows.Forms.ListViewItem list = new System.Windows.Forms.ListViewItem(img.AltText, this.imgLstPhotoEnLigne.Images.Count - 1);

                            list.Tag = img.IdImage;

                            this.lstViewImgEnLigne.Items.Add(list);
                        }
                    }
                    else if (img.TypeDeImage == RENSATIX.Entites.Image.TypeImage.url)
                    {
                        // The placeholder keeps the ImageList and ListView indexes aligned even
                        // though no picture is downloaded.
                        this.imgLstPhotoEnLigne.Images.Add(Resources.addon_domains_png_32x32);

                        System.Windows.Forms.ListViewItem list = new System.Windows.Forms.ListViewItem(img.URL, this.imgLstPhotoEnLigne.Images.Count - 1);

                        list.Tag = img.IdImage;

                        this.lstViewImgEnLigne.Items.Add(list);
                    }
                }

                if (this.lstViewImgEnLigne.Items.Count > 0)
                    this.lstViewImgEnLigne.BorderStyle = BorderStyle.None;
            }
        }

        /// <summary>
        /// Links `idImage` to the current combination. When several images per variant are allowed,
        /// an image already linked is skipped, and a new one is inserted at order imgCount + 1.
        /// Otherwise the combination keeps a single image: an existing link is updated to point at
        /// `idImage`, or a first one is inserted. `imgCount` grows only on insert, so updates and
        /// skipped duplicates leave it unchanged.
        /// </summary>
        private void EnregistrerImageCombinaison(int idImage, ParametreEnLigne param)
        {
            if (this.combinaisonMarchand != null)
            {
                using (Connexion con = new Connexion(true))
                {
                    con.MySqlCommande.Connection.Open();

                    if (param.MultiImageVariant)
                    {
                        // The check by id keeps the same image from being linked twice to one
                        // combination.
                        if (!this.combinaisonMarchand.ImageExistApprouve(con.MySqlCommande, idImage))
                        {
                            this.combinaisonMarchand.InsertImageApprouve(con.MySqlCommande, idImage, this.imgCount + 1);
                            this.imgCount++;
                        }
                    }
                    else
                    {
                        // The check without an id decides between updating the existing link and
                        // inserting a first one.
                        if (this.combinaisonMarchand.ImageExistApprouve(con.MySqlCommande))
                            this.combinaisonMarchand.UpdateImageApprouve(con.MySqlCommande, idImage);
                        else
                        {
                            this.combinaisonMarchand.InsertImageApprouve(con.MySqlCommande, idImage, this.imgCount + 1);
                            this.imgCount++;
                        }
                    }

                    con.MySqlCommande.Connection.Close();
                }
            }
            else
            {
                if (param.MultiImageVariant)
                {
                    if (!this.combinaison.ImageExist(idImage))
                    {
                        this.combinaison.InsertImage(idImage, this.imgCount + 1);
                        this.imgCount++;
                    }
                }
                else
                {
                    if (this.combinaison.ImageExist())
                        this.combinaison.UpdateImage(idImage);
                    else
                    {
                        this.combinaison.InsertImage(idImage, this.imgCount + 1);
                        this.imgCount++;
                    }
                }
            }
        }

        #endregion

        #region Évènement

        /// <summary>
        /// Closes the form without linking anything.
        /// </summary>
        private void qitmQuit_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Keeps the select button in step with the list, starting from its designer state of
        /// disabled.
        /// </summary>
        private void lstViewImgEnLigne_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.lstViewImgEnLigne.SelectedItems.Count > 0)
                this.qitmSelectionner.Enabled = true;
            else
                this.qitmSelectionner.Enabled = false;
        }

        private void qitmSelectionner_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            if (this.lstViewImgEnLigne.SelectedItems.Count <= 0)
            {
                string msg = (Langue.IsAnglais()) ? "You must select an image from the table at the bottom. You can also upload a new image." : "Vous devez sélectionner une image dans le tableau du bas. Vous pouvez aussi téléverser une nouvelle image.";

                MessageBox.Show(msg, "Attention");
            }

            //------------

            this.Cursor = Cursors.AppStarting;

            // Read again at click time, so the mode matches the current setting.
            ParametreEnLigne paramEnLigne = new ParametreEnLigne(null, null, true);

            // Each selected item is linked in list order. In single-selection mode there is at
            // most one item.
            foreach (object objet in this.lstViewImgEnLigne.SelectedItems)
            {
                ListViewItem item = (ListViewItem)objet;

                // The id that `Chargement` stored in the item.
                int idImage = (int)item.Tag;

                this.EnregistrerImageCombinaison(idImage, paramEnLigne);
            }

            //------------

            this.Cursor = Cursors.Default;

            //------------

            this.Close();
        }

        /// <summary>
        /// Uploads one or more image files, stores each as a new product image, links it to the
        /// combination, then closes the form.
        /// </summary>
        private void qitmTeleverserImage_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            ParametreEnLigne paramEnLigne = new ParametreEnLigne(null, null, true);

            OpenFileDialog dialogFile = new OpenFileDialog();

            dialogFile.Filter = "Image files (*.jpg, *.jpeg, *.jpe, *.jfif, *.png)|*.jpg;*.jpeg;*.jpe;*.jfif;*.png";
            // Several files can be picked only when several images per variant are allowed.
            dialogFile.Multiselect = paramEnLigne.MultiImageVariant;

            // Cancelling the dialog leaves everything unchanged.
            if (dialogFile.ShowDialog().Equals(DialogResult.Cancel))
                return;

            this.Cursor = Cursors.AppStarting;

            string msg;

            foreach (string fileName in dialogFile.FileNames)
            {
                FileInfo file = new FileInfo(fileName);

                // Files larger than 20,000,000 bytes are reported and skipped, and the remaining
                // files are still processed.
                if (file.Length > 20000000)
                {
                    //-------Affiche un message d'erreur comme quoi l'image ne peut pas dépasser 20 MB.

                    msg = fileName + Environment.NewLine + Environment.NewLine;

                    if (Langue.IsAnglais())
                        msg += "The size of your image cannot exceed 20 MB";
                    else
                        msg += "La taille de votre image ne peut pas dépasser 20 MB";

                    MessageBox.Show(msg, "Attention");

                    continue;
                }

                using (MemoryStream strm = new MemoryStream())
                {
                    Image img = Image.FromFile(fileName);

                    // Integer division truncates. A 6000 x 4000 image gives 24 and is rejected,
                    // while a 5000 x 4001 image (20,005,000 pixels) gives 20 and passes.
                    int imgMegaPixel = (img.Width * img.Height) / 1000000;

                    if (imgMegaPixel > 20)
                    {
                        //-------Affiche un message d'erreur comme quoi l'image ne peut pas dépasser 20 mega pixel.

                        msg = fileName + Environment.NewLine + Environment.NewLine;

                        if (Langue.IsAnglais())
                            msg += "Your image cannot exceed 20 mega pixel";
                        else
                            msg += "Votre image ne peut pas dépasser 20 mega pixel";

                        MessageBox.Show(msg, "Attention");

                        continue;
                    }

                    //-------Permet de demander une brève description du produit.

                    msg = fileName + Environment.NewLine + Environment.NewLine;

                    if (Langue.IsAnglais())
                        msg += "Do you want to enter a short description for the ALT attribute ?";
                    else
                        msg += "Désirez-vous saisir une brève description pour l'attribut ALT ?";

                    // Stays null when the user answers No, so the image is stored without ALT
                    // text.
                    string description = null;

                    if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                    {
                        frmDescription frm = new frmDescription(string.Empty, frmDescription.Action.saisieAltText);
                        frm.ShowDialog();

                        description = frm.NouvelleDescription;
                    }

                    //--------- Verifie si l'image est PNG ou JPEG.

                    System.Drawing.Imaging.ImageCodecInfo codecInfo = null;

                    // The decoder whose `FormatID` matches the image's `RawFormat` supplies the
                    // MIME type. When no decoder matches, the stored `MimeType` is an empty
                    // string.
                    System.Drawing.Imaging.ImageCodecInfo[] decoders = System.Drawing.Imaging.ImageCodecInfo.GetImageDecoders();

                    foreach (System.Drawing.Imaging.ImageCodecInfo item in decoders)
                    {
                        if (img.RawFormat.Guid == item.FormatID)
                        {
                            codecInfo = item;
                            break;
                        }
                    }

                    //--------- Sauvegarde l'image dans le stream.

                    img.Save(strm, img.RawFormat);

                    // Merchant images are stored compressed with `Methodes.CompressByteArray`,
                    // while local images keep the raw saved bytes. In both modes the order is the
                    // number of listed images plus one, so with 3 images shown it is 4.
                    if (this.combinaisonMarchand != null)
                    {
                        Solvaria_Regroupement.ProduitMarchand.Image marchandImage = new Solvaria_Regroupement.ProduitMarchand.Image
                        {
                            IdProduitMarchand = this.combinaisonMarchand.IdProduitMaitre,
                            ByteImage = Methodes.CompressByteArray(strm.ToArray()),
                            MimeType = (codecInfo != null) ? codecInfo.MimeType : string.Empty,
                            AltText = description,
                            Ordre = this.imgLstPhotoEnLigne.Images.Count + 1
                        };

                        using (Connexion con = new Connexion(true))
                        {
                            con.MySqlCommande.Connection.Open();

                            // The id passed to `EnregistrerImageCombinaison` is read from this
                            // object after the insert.
                            marchandImage.InsertApprouve(con.MySqlCommande);

                            con.MySqlCommande.Connection.Close();
                        }

                        //--------- Sélectionne automatiquement les images (combinaison).

                        this.EnregistrerImageCombinaison(marchandImage.IdMarchandImage, paramEnLigne);
                    }
                    else
                    {
                        // Created with id 0. The `IdImage` read after `Insert` is the one used to
                        // link the combination.
                        RENSATIX.Entites.Image img2 = new RENSATIX.Entites.Image(0, this.combinaison.IdProduitMaitre, RENSATIX.Entites.Image.Entite.produit, description, this.imgLstPhotoEnLigne.Images.Count + 1, RENSATIX.Entites.Image.TypeImage.blob);
                        img2.ByteImage = strm.ToArray();

                        img2.MimeType = (codecInfo != null) ? codecInfo.MimeType : string.Empty;
                        img2.Insert(null, null);

                        //--------- Sélectionne automatiquement les images (combinaison).

                        this.EnregistrerImageCombinaison(img2.IdImage, paramEnLigne);
                    }
                }
            }

            // Runs after every chosen file has been handled or skipped.
            this.Close();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Opens the single selected image with the system's default handler: a URL is passed to
        /// the shell directly, and blob bytes are first written to a temporary file.
        /// </summary>
        private void lstViewImgEnLigne_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Nothing happens unless exactly one item is selected.
            if (this.lstViewImgEnLigne.SelectedItems.Count != 1) return;

            //------------

            ListViewItem item = this.lstViewImgEnLigne.SelectedItems[0];
            RENSATIX.Entites.Image img = null;

            if (this.combinaisonMarchand != null)
            {
                using (Connexion con = new Connexion(true))
                {
                    con.MySqlCommande.Connection.Open();

                    // The approved images are fetched again, and the one whose id matches `Tag` is
                    // copied into a local blob `Image`. This lets both modes share the opening
                    // code below.
                    foreach (Solvaria_Regroupement.ProduitMarchand.Image imgMarchand in Singleton.GetInstance.GetDatabase2.GetSolvaRia.GetLstImageProduitApprouve(con.MySqlCommande, this.combinaisonMarchand.IdProduitMaitre))
                    {
                        if (Convert.ToInt32(imgMarchand.IdMarchandImage) == Convert.ToInt32(item.Tag))
                        {
                            img = new RENSATIX.Entites.Image(Convert.ToInt32(item.Tag), 0, RENSATIX.Entites.Image.Entite.produit, imgMarchand.AltText, 0, RENSATIX.Entites.Image.TypeImage.blob);
                            img.ByteImage = imgMarchand.ByteImage;
                            img.MimeType = imgMarchand.MimeType;
                            break;
                        }
                    }

                    con.MySqlCommande.Connection.Close();
                }
            }
            else
                img = Singleton.GetInstance.GetDatabase.GetImage.GetImageParIdImage(Convert.ToInt32(item.Tag), null, null);

            // No match, or no image found for the id, leaves the form unchanged.
            if (img == null) return;

            //------------

            this.Cursor = Cursors.AppStarting;

            if (img.TypeDeImage == RENSATIX.Entites.Image.TypeImage.url)
            {
                try
                {
                    // Either way the wait cursor set above is restored, and any failure is shown
                    // to the user.
                    System.Diagnostics.Process.Start(img.URL);

                    this.Cursor = Cursors.Default;
                }
                catch (Exception ex)
                {
                    this.Cursor = Cursors.Default;

                    MessageBox.Show(ex.Message, (Langue.IsAnglais()) ? "Error" : "Erreur");
                }
            }
            else if (img.TypeDeImage == RENSATIX.Entites.Image.TypeImage.blob)
            {
                // The name is always img-surf plus the extension that `MimeTypeMap` gives for the
                // stored MIME type. `FileMode.Create` overwrites the previous file, so each view
                // reuses the same path.
                string path = Path.GetTempPath() + "img-surf" + MimeTypes.MimeTypeMap.GetExtension(img.MimeType);

                using (System.IO.FileStream stream = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite))
                {
                    stream.Write(img.ByteImage, 0, img.ByteImage.Length);
                    stream.Flush();
                }

                try
                {
                    System.Diagnostics.Process.Start(path);

                    this.Cursor = Cursors.Default;
                }
                catch (Exception ex)
                {
                    this.Cursor = Cursors.Default;

                    MessageBox.Show(ex.Message, (Langue.IsAnglais()) ? "Error" : "Erreur");
                }
            }
        }

        /// <summary>
        /// Asks for an image URL and an optional ALT text, stores a URL-type image, links it in
        /// local mode, then closes the form.
        /// </summary>
        private void qitmTeleverserViaURL_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            string msg;
            string title;

            if (Langue.IsAnglais())
            {
                title = "Save an image URL";
                msg = "Please enter the image URL";
            }
            else
            {
                title = "Enregistrer l'URL d'une image";
                msg = "Veuillez saisir l'URL de l'image";
            }

            frmInputImage frm = new frmInputImage(string.Empty, msg, title);
            frm.ShowDialog();

            // An empty or whitespace-only URL ends the handler with nothing stored.
            if (string.IsNullOrWhiteSpace(frm.Url)) return;

            //-------Permet de demander une brève description du produit.

            if (Langue.IsAnglais())
                msg = "Do you want to enter a short description for the ALT attribute ?";
            else
                msg = "Désirez-vous saisir une brève description pour l'attribut ALT ?";

            string description = null;

            if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
            {
                frmDescription nouveauFrmDescription = new frmDescription(string.Empty, frmDescription.Action.saisieAltText);
                nouveauFrmDescription.ShowDialog();

                description = nouveauFrmDescription.NouvelleDescription;
            }

            //--------- Téléverse l'image.

            this.Cursor = Cursors.AppStarting;

            // Decides, through `EnregistrerImageCombinaison`, whether the new image is added to
            // the existing ones or replaces the single link.
            ParametreEnLigne paramEnLigne = new ParametreEnLigne(null, null, true);

            if (this.combinaisonMarchand != null)
            {
            }
            else
            {
                // The new image takes order count + 1 after the listed images. Its `IdImage`, read
                // after `Insert`, is what gets linked.
                RENSATIX.Entites.Image img2 = new RENSATIX.Entites.Image(0, this.combinaison.IdProduitMaitre, RENSATIX.Entites.Image.Entite.produit, description, this.imgLstPhotoEnLigne.Images.Count + 1, RENSATIX.Entites.Image.TypeImage.url);
                img2.URL = frm.Url;

                img2.Insert(null, null);

                //--------- Sélectionne automatiquement les images (combinaison).

                this.EnregistrerImageCombinaison(img2.IdImage, paramEnLigne);
            }

            // Closes the form once the URL has been handled.
            this.Close();
            this.Cursor = Cursors.Default;
        }

        #endregion
    }
}
