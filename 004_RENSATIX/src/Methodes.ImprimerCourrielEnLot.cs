/*
 * Builds the printable lines for a whole transaction or for one of its invoices, renders them to a
 * PDF and writes the file to disk, and can also stamp a watermark on every page of an existing
 * PDF. The lines come from the database through one connection that is opened at the start, used
 * by every query and closed at the end. The list is then reshaped in order: product sets are
 * collapsed or expanded, notes and return adjustments are dropped, and either the list is reduced
 * to group totals or installation breakdowns are inserted.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Parsing;
using RENSATIX.Ensemble_produits;
using RENSATIX.Entites;
using static RENSATIX.Entites.Transaction;
using Facture = RENSATIX.Entites.Transaction.Facture;
using EnsembleProduit = RENSATIX.Ensemble_produits.EnsembleProduit;

namespace RENSATIX
{
	/// <summary>
	/// Contient des methodes tres utilise partout dans l'application
	/// </summary>
	public static partial class Methodes
	{
		/// <summary>
		/// The directory text is joined to the file name with no separator added, so the caller
		/// must pass it already ending in a path separator.
		/// </summary>
		public static void ImprimerCourrielEnLot(RENSATIX.Entites.Transaction transaction, int idFacture, frmImpTransaction.Choix choix, bool impSeulementGroupe, int? idConditionVente, int? idConditionVenteVerso, PrinterSettings ps, bool impQte, bool impPrix, bool simpleInterLigne, bool detaillerInstallation, string directory)
		{
			// Every flat-rate line is printed with a fixed quantity of one, so its total equals
			// its price.
			int quantite = 1;
			List<Detail> lstLigne;
			using (Connexion MySqlConn = new Connexion(true))
			{
				MySqlConn.MySqlCommande.Connection.Open();

				//Les lignes a afficher dans le BD sont chercher en fonction des options saisies et de l'option d'impression
				//Facture forfaitaire
				if (idFacture > 0)
				{
					Facture facture = Singleton.GetInstance.GetDatabase2.GetFacturation.GetFactureParId(MySqlConn.MySqlCommande, idFacture);
					// A flat-rate invoice keeps no regular detail lines, so its lines are built
					// from its flat-rate rows and numbered from 1 in the order they are read.
					if (facture.Type == Facture.TypeDeFacture.forfaitaire)
					{
						int ordre = 1;
						lstLigne = new List<Detail>();
						List<Forfaitaire> lstForfaitaire = Singleton.GetInstance.GetDatabase2.GetForfaitaire.GetLstDtlForfaitaireParFacture(MySqlConn.MySqlCommande, idFacture);
						foreach (Forfaitaire forfaitaire in lstForfaitaire)
						{
							Detail detail = new Detail(0, transaction.IdTransaction, forfaitaire.IdFacture, ordre);
							detail.Cout = forfaitaire.Cout;
							detail.Description = forfaitaire.Description;
							detail.Prix = forfaitaire.Prix;
							detail.QteVendue = quantite;
							detail.PrixVente = forfaitaire.Prix;
							detail.Total = forfaitaire.Prix;
							detail.TypeLigne = Detail.TypeDeLigne.forfaitaire;
							ordre++;
							lstLigne.Add(detail);

							if (!String.IsNullOrWhiteSpace(forfaitaire.Note))
							{
								// A note line gets order 0 and follows its flat-rate line, but it
								// is removed again further down with all other notes.
								Detail detailNote = new Detail(0, transaction.IdTransaction, forfaitaire.IdFacture, 0);
								detailNote.Description = forfaitaire.Note;
								detailNote.TypeLigne = Detail.TypeDeLigne.note;
								lstLigne.Add(detailNote);
							}
						}
					}
					else
						lstLigne = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstDetailParFacturePourAffichage(MySqlConn.MySqlCommande, transaction.IdTransaction, idFacture);
				}
				else
					lstLigne = Singleton.GetInstance.GetDatabase2.GetFacturation.GetLstDetailParTransacPourAffichage(MySqlConn.MySqlCommande, transaction.IdTransaction);

				// The set header lines are gathered into a separate list first because lstLigne is
				// changed while the loop runs.
				List<Detail> lstEnsemble = lstLigne.FindAll(d => d.TypeLigne == Detail.TypeDeLigne.ensemble && d.IdTransactionEnsemble != null);
				foreach (Detail dtl in lstEnsemble)
				{
					EnsembleProduit ensProd = Singleton.GetInstance.GetDatabase2.GetEnsembleProduit.GetEnsembleProduitParId(MySqlConn.MySqlCommande, Singleton.GetInstance.GetDatabase2.GetFacturation.GetTransactionEnsembleProduitParIdTransactionEnsemble(MySqlConn.MySqlCommande, (int)dtl.IdTransactionEnsemble).IdEnsemble);
					// A set printed in detail keeps its component lines and loses its header.
					// Otherwise the header carries the total and the components are removed.
					if (ensProd.ImpressionDetailleFacturation)
						lstLigne.RemoveAll(d => d.TypeLigne == Detail.TypeDeLigne.ensemble && d.IdTransactionEnsemble == dtl.IdTransactionEnsemble);
					else
					{
						Detail ensembleProduit = lstLigne.Find(d => d.TypeLigne == Detail.TypeDeLigne.ensemble && d.IdTransactionEnsemble == dtl.IdTransactionEnsemble);
						// Each component is rounded to cents before the sum, and a null quantity
						// counts as zero. For example, 3 × 1.255 gives 3.77, and 1 × 2.00 gives
						// 2.00, for a header total of 5.77.
						ensembleProduit.Total = Math.Round(lstLigne.FindAll(d => d.TypeLigne == Detail.TypeDeLigne.detail && d.IdTransactionEnsemble == dtl.IdTransactionEnsemble).Sum(t => Math.Round((t.QteVendue.HasValue ? t.QteVendue.Value : 0) * t.PrixVente, 2, MidpointRounding.AwayFromZero)), 2, MidpointRounding.AwayFromZero);
						// The unit price is only recalculated when the set quantity is set and not
						// zero. With the total of 5.77 and a quantity of 2, the price becomes
						// 2.89.
						if (ensembleProduit.QteVendue.HasValue && ensembleProduit.QteVendue.Value != 0)
							ensembleProduit.Prix = Math.Round((ensembleProduit.Total / ensembleProduit.QteVendue.Value), 2, MidpointRounding.AwayFromZero);
						ensembleProduit.ProduitStock = ensProd.CodeEnsemble;
						lstLigne.RemoveAll(d => d.TypeLigne == Detail.TypeDeLigne.detail && d.IdTransactionEnsemble == dtl.IdTransactionEnsemble);
					}
				}
				// This removes every note line, including the notes made from flat-rate rows
				// above.
				lstLigne.RemoveAll(d => d.TypeLigne == Detail.TypeDeLigne.note || d.TypeLigne == Detail.TypeDeLigne.noteensemble);
				Parametre param = new Parametre(MySqlConn.MySqlCommande);
				// A parameter value of zero or less means no adjustment product is configured.
				// Otherwise, lines for that product with no price and a negative quantity are left
				// off the document.
				if (param.IdProduitAjustementRetourMarchandise > 0)
				{
					lstLigne.RemoveAll(d => d.TypeLigne == Detail.TypeDeLigne.detail && d.IdProduit == param.IdProduitAjustementRetourMarchandise && d.Prix == null && d.QteVendue != null && d.QteVendue.Value < 0);
				}

				if (impSeulementGroupe)
				{
					// The ungrouped detail lines must be captured before the next statement,
					// because it keeps only the group total lines.
					List<Detail> lstLigneSansGroupe = lstLigne.FindAll(d => (d.IdGroupe == null || d.IdGroupe == 0) && d.TypeLigne == Detail.TypeDeLigne.detail);
					lstLigne.RemoveAll(d => d.TypeLigne != Detail.TypeDeLigne.totalGroupe);
					if (lstLigneSansGroupe.Count > 0)
					{
						// The ungrouped lines are summed into one extra total line, named in the
						// current language and appended after the other groups.
						Detail detailDivers = new Detail(0, transaction.IdTransaction, idFacture, 0);
						if (Langue.IsAnglais())
							detailDivers.Description = "miscellaneous".ToUpper();
						else
							detailDivers.Description = "divers".ToUpper();
						detailDivers.TypeLigne = Detail.TypeDeLigne.totalGroupe;
						detailDivers.Total = lstLigneSansGroupe.Sum(d => d.Total);
						lstLigne.Add(detailDivers);
					}
				}
				else if (detaillerInstallation)
				{
					// New lines cannot be inserted into lstLigne while the loop walks through it,
					// so the breakdown for each line is stored here and inserted once the loop
					// ends.
					Dictionary<Detail, List<Detail>> dictInstall = new Dictionary<Detail, List<Detail>>();
					foreach (Detail ligne in lstLigne)
					{
						Produit prod = null;
						Categories cat = null;
						if (ligne.IdProduit == null || ligne.IdProduit.Value <= 0) continue;
						prod = Singleton.GetInstance.GetDatabase2.GetProduit.GetProduitParId(MySqlConn.MySqlCommande, ligne.IdProduit.Value);
						if (prod == null) continue;
						cat = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == prod.categorie);
						if (cat == null) continue;
						// Only products whose category is flagged as installation can have a
						// breakdown. Lines with no product, an unknown product or an unknown
						// category are skipped.
						if (cat.AucuneIncidenceEnInv != Categories.AucuneIncidenceInv.installation) continue;

						// il y a bien un detail d'installation
						List<InstallationDetaille> lstInstall = Singleton.GetInstance.GetDatabase2.GetInstallationDetaille.GetLstDetailleParIdLigneTransac(MySqlConn.MySqlCommande, ligne.IdLigneTransaction, false);
						if (lstInstall.Count <= 0)
							continue;

						// Descendre le total de la ligne à zéro
						ligne.QteVendue = null;
						ligne.Prix = null;
						ligne.PrixVente = 0;
						ligne.Total = 0;

						// Creer les lignes
						List<Detail> installDetaille = new List<Detail>();
						foreach (InstallationDetaille install in lstInstall)
						{
							Detail dtlInstall = new Detail(0, ligne.IdTransaction, ligne.IdFacture, 0);
							dtlInstall.ProduitStock = install.Produit;
							dtlInstall.Description = install.Description;
							dtlInstall.QteVendue = install.Quantite;
							dtlInstall.UM = install.UM;
							dtlInstall.Note = install.Note;
							dtlInstall.Piece = install.Piece;
							dtlInstall.Prix = (install.Prix != null ? install.Prix.Value : 0);
							dtlInstall.PrixVente = (install.Prix != null ? install.Prix.Value : 0);
							// A missing price counts as zero, and each total is rounded to cents
							// away from zero.
							dtlInstall.Total = Math.Round(install.Quantite * (install.Prix != null ? install.Prix.Value : 0), 2, MidpointRounding.AwayFromZero);
							dtlInstall.TypeLigne = Detail.TypeDeLigne.installationDetaille;

							installDetaille.Add(dtlInstall);
						}
						dictInstall.Add(ligne, installDetaille);
					}

					foreach (KeyValuePair<Detail, List<Detail>> kv in dictInstall)
						lstLigne.InsertRange((lstLigne.IndexOf(kv.Key)) + 1, kv.Value);
				}
				// A missing sales-condition id is passed to the renderer as 0.
				int idConditionVenteRecto = 0;
				if (idConditionVente.HasValue) idConditionVenteRecto = idConditionVente.Value;
				int idConditionVenteVersoRecto = 0;
				if (idConditionVenteVerso.HasValue) idConditionVenteVersoRecto = idConditionVenteVerso.Value;
				string numero = transaction.Reference.ToString();
				if (idFacture > 0)
					numero = Singleton.GetInstance.GetDatabase2.GetFacturation.GetNumeroParIdFacture(MySqlConn.MySqlCommande, idFacture);

				Impression.ImpTransaction.PDF impTransaction = new Impression.ImpTransaction.PDF(transaction, lstLigne, impQte, impPrix, simpleInterLigne, idConditionVenteRecto, idConditionVenteVersoRecto, idFacture, detaillerInstallation, null, false, null);
				List<RENSATIX.Entites.EntentePrixClient.Client> lstClientEnt = Singleton.GetInstance.GetDatabase2.GetFacturation.GetEntenteProduitParClient(MySqlConn.MySqlCommande, transaction.IdClient);
				List<RENSATIX.Entites.EntentePrixClient.Categorie> lstClientEntCat = Singleton.GetInstance.GetDatabase2.GetFacturation.GetEntenteCategorieParClient(MySqlConn.MySqlCommande, transaction.IdClient);
				// The client's price agreements by product and by category are passed to the
				// renderer along with the shaped lines.
				PdfDocument impression = impTransaction.ImprimerTransaction(MySqlConn.MySqlCommande, lstClientEnt, lstClientEntCat);

				// The file is named after the invoice text when there is one, and after the
				// transaction reference otherwise.
				if (!String.IsNullOrWhiteSpace(transaction.StrFacture))
					directory += transaction.StrFacture;
				else
					directory += transaction.Reference.ToString();
				directory += ".pdf";

				// If the save fails, the error is only shown in a message box and the method goes
				// on to close the connection.
				try
				{
					FileStream file = new FileStream(directory, FileMode.Create, FileAccess.Write);
					impression.Save(file);
					file.Close();
					impression.Close();
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
				MySqlConn.MySqlCommande.Connection.Close();
			}
		}

		/// <summary>
		/// Loads the PDF at the given path, draws the text on every page and saves the result back
		/// over the same file.
		/// </summary>
		public static void ImprimerSyncfusionWatermark(string cheminDuFichier)
		{
			PdfLoadedDocument theDocument = new PdfLoadedDocument(cheminDuFichier);
			PdfStandardFont font = new PdfStandardFont(PdfFontFamily.Helvetica, 32);
			PdfPen pen = PdfPens.Red;
			PdfBrush brush = PdfBrushes.Red;
			foreach (PdfPageBase page in theDocument.Pages)
			{
				PdfGraphics graph = page.Graphics;
				// The transparency and the rotation must be set before the text is drawn, or the
				// text comes out opaque and horizontal.
				graph.SetTransparency(0.25f);
				graph.RotateTransform(-45);
				// The starting point is given in the rotated coordinate space, so the negative x
				// still places the text across the page.
				graph.DrawString("DEMO VERSION", font, pen, brush, new System.Drawing.PointF(-150, 450));
			}
			theDocument.Save(cheminDuFichier);
			// Passing true makes the loaded document release all its resources as it closes.
			theDocument.Close(true);
		}
	}
}
