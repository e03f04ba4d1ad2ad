/*
 * Holds the enumerations and a static delay setting used by the client form, plus a stream
 * provider for email documents. That provider receives a URL from a referenced image, finds the
 * matching attachment in its list and re-encodes the attachment's bytes as a JPEG stream.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace RENSATIX.Comptabilite
{
    public partial class frmClient : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Static and not readonly, so any code in the form can change this shared value for every
        /// instance.
        /// </summary>
        private static int VALIDATION_DELAY = 500;

        public enum ActionApresEnregistrement
        {
            aucun = 0,
            fermer = 1
        }

        public enum Constructeur
        {
            zero = 0,
            un = 1,
            deux = 2,
            trois = 3,
            quatre = 4,
            cinq = 5,
            six = 6
        }

        public enum FiltreCourriel
        {
            date = 0,
            de = 1,
            a = 2,
            objet = 3,
            corps = 4,
            piecejointe = 5
        }

        public enum Module
        {
            client = 0,
            clientCRM = 1,
            tableauDeBord = 2,
            notesEtSuivis = 3,
            rappels = 4,
            horaire = 5,
            transactionsEnCours = 6,
            listeAppelsDeService = 7,
            historiqueDesCourriels = 8
        }

        /// <summary>
        /// Values skip 5 and 6, so the last two members cast to 7 and 14.
        /// </summary>
        private enum RappelJours
        {
            memejour = 0,
            un = 1,
            deux = 2,
            trois = 3,
            quatre = 4,
            semaine = 7,
            deuxsemaine = 14
        }

        private enum StatutASE
        {
            encours = 0,
            enattente = 1,
            ferme = 2,
            tous = 3,
            toussaufferme = 4
        }
    }

    public class CustomUriStreamProvider : DevExpress.Office.Services.IUriStreamProvider
    {
        public List<RENSATIX.CRM.VmHistoriqueCourriel.PieceJointe> ListePjs;

        /// <summary>
        /// Keeps a reference to the caller's list, not a copy, so later changes to that list affect
        /// matching; a null list makes GetStream throw at the Find call.
        /// </summary>
        public CustomUriStreamProvider(List<RENSATIX.CRM.VmHistoriqueCourriel.PieceJointe> lst)
        {
            this.ListePjs = lst;
        }
        public Stream GetStream(string url)
        {

            MemoryStream ms = new MemoryStream();
            Image im = null;

            //on extrait le nom du fichier ou le ContentID
            string strURL = string.Format("{0}", url.Replace("cid:", string.Empty));

            // Matching is case-insensitive substring: the first attachment whose name or ContentId
            // appears anywhere in the URL wins, so list order decides between overlapping names.
            // An empty name or ContentId never matches.
            var pj = this.ListePjs.Find(p => (!string.IsNullOrEmpty(p.Nom) && strURL.ToUpper().Contains(p.Nom.ToUpper())) || (!string.IsNullOrEmpty(p.ContentId) && strURL.ToUpper().Contains(p.ContentId.ToUpper())));

            // A URL that matches no attachment yields null, the same result as a failed decode.
            if (pj == null) return null;

            try
            {
                ms.Position = 0;
                // A null blob or bytes that are not a decodable image throw here; the empty catch
                // swallows this, and control reaches the final return null.
                im = Image.FromStream(new MemoryStream(pj.PieceJointe_Blob));
                // Whatever the source format, the output is always JPEG, so any transparency is
                // lost.
                im.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                // Rewinds after writing so the caller reads from the first byte.
                ms.Seek(0, SeekOrigin.Begin);

                return ms;
            }
            catch
            {

            }
            finally
            {
                // Runs even after the successful return; disposing the image is harmless because
                // the returned stream already holds the encoded bytes.
                if (im != null)
                {
                    im.Dispose();
                    im = null;
                }
            }

            return null;

        }
    }
}
