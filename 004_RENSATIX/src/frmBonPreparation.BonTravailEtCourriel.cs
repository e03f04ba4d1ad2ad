/*
 * Handles three delivery-preparation tasks: reversing one shipped stock line, building the work
 * order PDF, and emailing it to installers. SupprimerDtlLivreServiceCommande runs all its reads
 * and writes through the caller's MySqlCommand. It lowers the shipped quantity on the transaction
 * detail and on its header row in lstDetails. It then deletes the location record and records an
 * inventory movement and a tracking entry. GenererBonTravail writes the work order to a fixed temp
 * path. EnvoyerCourriel attaches that file, any stored attachments and an in-memory delivery slip
 * to a message for each supplier, then reports how many sends failed.
 */
using DevExpress.XtraPrinting.Drawing;
using MySqlConnector;
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.Client;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using RENSATIX.Impression.Client;
using RENSATIX.VirtualMode;
using System ;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Windows.Forms;
using static RENSATIX.Entites.Livraisons;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;
namespace RENSATIX
{
    public partial class frmBonPreparation : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Supprimer une ligne d'expédition pour une ligne de transaction
        /// </summary>
        /// <param name="commande"></param>
        /// <param name="dtlTransac"></param>
        private void SupprimerDtlLivreServiceCommande(MySqlCommand commande, Detail dtlTransac, VmLivraison vmLiv)
        {
            GetDatabase2 database2 = new GetDatabase2();
            int idSuccLocStock = 0;
            // The branch id stays 0 when the stock location or its parent location is not found,
            // and that 0 then goes to both the movement and the tracking entry.
            LocalisationStock locStock = database2.GetLocalisationStock.GetLocalisationStockParId(commande, vmLiv.IdLocStock);
            if (locStock != null)
            {
                Localisation localisation = database2.GetLocalisation.GetLocalisation(commande, locStock.idLocalisation);
                if (localisation != null)
                    idSuccLocStock = localisation.IdSuccursale;
            }
            // A null QteExpedie stays null after the subtraction, so the next line turns it into
            // zero; for example, 10 shipped minus 4 removed gives 6.
            dtlTransac.QteExpedie -= (decimal)vmLiv.QteExp;
            dtlTransac.QteExpedie = dtlTransac.QteExpedie ?? decimal.Zero;
            dtlTransac.UpdateExpedie2(commande);
            // Expects a header row with the same transaction line id in lstDetails; that row's
            // totals must move by the removed quantity to stay in step with the detail rows.
            VmLivraison VmLivraison = lstDetails.Find(dtl => dtl.IdLigneTransaction == vmLiv.IdLigneTransaction && dtl.TypeDeLigne == VmLivraison.TypeLigne.entete);
            // Example: a header with QteExp 5 and QteALiv 2 becomes 2 and 5 when 3 units are
            // removed.
            VmLivraison.QteExp -= vmLiv.QteExp;
            VmLivraison.QteALiv += vmLiv.QteExp;

            // Uses the form's idLivraison field, not a parameter, so the delivery being edited
            // must already be loaded.
            LivraisonsLocalisation.DeleteLivLoc(commande, idLivraison, dtlTransac.IdLigneTransaction, vmLiv.IdLocStock);
            // Builds an inventory movement of type livraison/detruire for the removed quantity,
            // with location 0 when no stock location was found.
            MouvementInv mouvementInv = new MouvementInv
                (commande,
                (int)dtlTransac.IdProduit,
                (int)dtlTransac.IdStock,
                Livraisons.GetNumeroParLivraison2(commande, idLivraison),
                string.Empty,
                Convert.ToDouble(vmLiv.QteExp),
                MouvementInv.Provenance.livraison,
                MouvementInv.ActionPosee.detruire,
                idSuccLocStock,
                locStock != null ? locStock.idLocalisation : 0);
            // Logs the deletion with the current time and user; ValeurModifie holds the removed
            // quantity before the row is inserted.
            SuiviTransaction.Detail suiviTransacDtl = new SuiviTransaction.Detail(DateTime.Now,
                                                               dtlTransac.IdLigneTransaction,
                                                               Auth.Usager.Id,
                                                               SuiviTransaction.ActionPosee.livraisonDetruite,
                                                               idSuccLocStock,
                                                               dtlTransac.IdTransaction, commande);
            suiviTransacDtl.ValeurModifie = Convert.ToDecimal(vmLiv.QteExp);
            suiviTransacDtl.Insert2(commande);
        }
        /// <summary>
        /// Générer un bon de travail, retourner aussi le chemin vers le bon de travail en paramètre.
        /// </summary>
        /// <param name="transac"></param>
        /// <param name="liv"></param>
        /// <param name="chemin"></param>
        /// <param name="lstVmLiv"></param>
        private void GenererBonTravail(Transaction transac, Livraisons liv, ref string chemin, List<VmLivraison> lstVmLiv )
        {
            XtraLivraison imp_bonTravail = new XtraLivraison(transac,
                                           liv,
                                           XtraLivraison.AppelePar.bonDeTravail,
                                           lstVmLiv,
                                           false);
            // DevExpress treats a TextTransparency of 255 as fully transparent, so the watermark
            // is hidden while the delivery has not been printed.
            if (!liv.Imprime)
                imp_bonTravail.Watermark.TextTransparency = 255;
            imp_bonTravail.CreateDocument();
            // The file name is fixed per language, so each call overwrites the previous work order
            // in the temp folder.
            if (Langue.IsAnglais())
                chemin = System.IO.Path.GetTempPath() + "\\Work Order";
            else
                chemin = System.IO.Path.GetTempPath() + "\\Bon de travail";
            chemin = chemin + ".pdf";
            // chemin is assigned before the export, so the caller still receives the path when the
            // export fails and only a message box is shown.
            try
            {
                imp_bonTravail.ExportToPdf(chemin);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Envoyer le courriel de Bon de travail à l'installateur sélectionné.
        /// </summary>
        /// <param name="commande"></param>
        /// <param name="livraison"></param>
        /// <param name="lstFourns"></param>
        /// <param name="cheminBonTravail"></param>
        /// <param name="imp_livraison"></param>
        private void EnvoyerCourriel(MySqlCommand commande, Livraisons livraison, List<Fournisseur> lstFourns, List<VmLivraison> lstVmLiv, string cheminBonTravail, XtraLivraison imp_livraison)
        {           
            // Counts suppliers whose send returned false; the final message is chosen from this
            // count.
            int index = 0;            
            string nomCieAddressFrom = adresse1;
            string nomUsagerAddressFrom = adresse2;
            string adresseAddressFrom = adresse3;
            string phoneAddressFrom = adresse4;
            // By default the sender block comes from the form's adresse1–4 fields. For the three
            // pickup or hand-off delivery types, the branch's name, formatted address and main
            // phone replace the last three lines when the branch numero matches.
            if (idSuccursale > 0 && (typeLivraisonEnCours == TypeLivraison.cueilletteUlterieur ||
                typeLivraisonEnCours == TypeLivraison.remisParEntrepot || typeLivraisonEnCours == TypeLivraison.remisParVous))
            {
                Succursale succSel = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == idSuccursale);
                if (succSel != null)
                {
                    nomUsagerAddressFrom = succSel.nom;
                    adresseAddressFrom = string.Format("{0}, {1} ({2}) {3}",
                                                        succSel.adresse, succSel.Ville, Singleton.GetInstance.GetDatabase2.GetProvince.GetNomProvinceParId(commande, succSel.IdProvince), succSel.CodePostal);
                    phoneAddressFrom = succSel.GetTelephonePrincipal2(commande);
                }
            }
            // The fallbacks to empty make the Trim calls in the signature safe on null values.
            if (nomCieAddressFrom == null)
                nomCieAddressFrom = string.Empty;
            if (nomUsagerAddressFrom == null)
                nomUsagerAddressFrom = string.Empty;
            if (adresseAddressFrom == null)
                adresseAddressFrom = string.Empty;
            if (phoneAddressFrom == null)
                phoneAddressFrom = string.Empty;
            foreach (Fournisseur fourn in lstFourns)
            {
                    
                string sujet = Langue.IsAnglais() ? string.Format("Work order - # {0}", livraison.Numero):string.Format("Bon de travail - # {0}", livraison.Numero);
                string message = null;
                // Uses the display name when it has non-blank text, otherwise the supplier's plain
                // name.
                string nomInstall = !string.IsNullOrWhiteSpace(fourn.NomAffichage) ? fourn.NomAffichage : fourn.Nom;
                if (Langue.IsAnglais())
                    message = string.Format("Hi {0},\n\nHere's your work order reference # {1}\n\nPlease see the attachment for details of your installation.", nomInstall, livraison.Numero);
                else
                    message = string.Format("Bonjour {0},\n\nVoici votre bon de travail référence # {1}\n\nVeuillez consulter la pièce jointe pour les détails de votre installation.", nomInstall, livraison.Numero);
                message = message + string.Format("\n\n{0}\n{1}\n{2}\n{3}", nomCieAddressFrom.Trim(), nomUsagerAddressFrom.Trim(), adresseAddressFrom.Trim(), phoneAddressFrom.Trim());
                // The attachment list is rebuilt for each supplier, so each message carries its
                // own set.
                List<Attachment> lstAttachment = new List<Attachment>();
                // The work order file is attached only when there are delivery lines, since
                // GenererBonTravail is expected to have produced it in that case.
                if(lstVmLiv.Count > 0)
                {
                    Attachment attachBonTravail = new Attachment(cheminBonTravail);
                    lstAttachment.Add(attachBonTravail);
                }
                // Stored attachments are read again for each supplier and written to the temp
                // folder under their stored names. A failed write shows the error and skips only
                // that file.
                List<Livraisons.PieceJointe> lstPJ = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstLivraisonPieceJointe(commande, idLivraison);
                foreach (Livraisons.PieceJointe item in lstPJ)
                {
                    Note.PieceJointe pj = Singleton.GetInstance.GetDatabase2.GetClient.GetPieceJointeParIdPJ(commande, item.IdPieceJointe);
                    if (pj == null)
                        continue;
                    try
                    {
                        string dirTemp = System.IO.Path.GetTempPath();
                        File.WriteAllBytes(string.Format("{0}\\{1}", dirTemp, pj.Nom), pj.PieceJointe_Blob);
                        lstAttachment.Add(new Attachment(string.Format("{0}\\{1}", dirTemp, pj.Nom)));
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
                // The slip is exported into memory, and the position is reset to 0 so the
                // attachment reads from the start. The send happens inside the using block because
                // the stream must stay open until then.
                using (MemoryStream m_stream = new MemoryStream())
                {
                    imp_livraison.ExportToPdf(m_stream);
                    m_stream.Position = 0;
                    Attachment attach = new Attachment(m_stream, Langue.IsAnglais() ? "Delivery slip.pdf" : "Bon de livraison.pdf", "application/pdf");
                    lstAttachment.Add(attach);
                    bool envoye = Methodes.EnvoyerCourrielAutomatique(fourn.Courriel, sujet, message, false, false, true, null, lstAttachment);
                    if (!envoye)
                        index++;
                }
            }
           String message2;
            // With 3 suppliers, 0 failures gives success, 1 or 2 give a partial-error message, and
            // 3 give the failure message. An empty supplier list leaves index at 0 and reports
            // success.
            if (index <= 0)
            {
                if(Langue.IsAnglais())
                    message2 = "The work order has been sent successfully";
                else
                    message2 = "Le bon de travail a été envoyé avec succès";
            }

            else if(index > 0 && index < lstFourns.Count)
            {
                if (Langue.IsAnglais())
                    message2 = "The work order has been sent but with errors. If the situation persists, please contact Rensatix technical support.";
                else
                    message2 = "Le bon de travail a été envoyé mais avec des erreurs. Si la situation persiste, svp communiquer avec le support technique de Rensatix.";
            }
            else
            {
                if (Langue.IsAnglais())
                    message2 = "The work order could not be sent due to an error. If the situation persists, please contact Rensatix technical support.";
                else
                    message2 = "Le bon de travail n'a pû être envoyé dû à une erreur. Si la situation persiste, svp communiquer avec le support technique de Rensatix.";
            }
          MessageBox.Show(message2, "Attention");
        }
    }
}
