/*
 * Draws the delivery-slip pages of a transaction PDF with Syncfusion. EnteteLivraison fills the
 * top of a page with the client, the ship-to block and the column headings, and LstDetailLivraison
 * fills the body with one block per entry of lstLivLoc. The body works from the shared counter
 * compteur and advances it only after a line is fully drawn, so a later call on a new page resumes
 * at the first line not yet printed. When a page fills up, it draws the partial footer and sets
 * hasMorePage. When the list runs out, it draws the final footer. In both cases it adds a "***
 * DUPLICATA ***" watermark if the delivery was already printed or the caller is ceuillette.
 */
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Security.Policy;
namespace RENSATIX.PDF
{
	internal partial class ImpTransac
	{
		/// <summary>
		/// Header rows are placed in multiples of police8.Height below 105. The name is on row 1,
		/// the address on rows 2–3 (its rectangle is two rows tall so it can wrap), and up to three
		/// phones on rows 4–6. The ship-to block uses the same rows at x 340.
		/// </summary>
		private void EnteteLivraison(PdfPage page)
		{
			PdfGraphics graphics = page.Graphics;
			PdfStandardFont police10 = new PdfStandardFont(PdfFontFamily.Helvetica, 10);
			PdfStandardFont police9 = new PdfStandardFont(PdfFontFamily.Helvetica, 9);
			PdfStandardFont police8 = new PdfStandardFont(PdfFontFamily.Helvetica, 8);
			PdfSolidBrush pinceauNoir = new PdfSolidBrush(Color.Black);
			// The client is found from the transaction's IdClient, and its phones are then fetched
			// by that client's own id.
			Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(this.transaction.IdClient);
			List<Client.Telephone> lstTelephonesParClient = Singleton.GetInstance.GetDatabase.GetClient.GetLstTelephonesParClient(client.IdClient);
			// There is one slot per phone. A phone whose type matches none of the four cases
			// leaves its slot null.
			string[] telephones = new string[lstTelephonesParClient.Count];
			bool reussi = false;
			for (int i = 0; i != lstTelephonesParClient.Count; i++)
			{
				switch (lstTelephonesParClient[i].TypeTelephone)
				{
					case Parametre.TypeTelephone.fax:
						telephones[i] = "Télécopieur/Fax : " + Methodes.formatTelephone(lstTelephonesParClient[i].Numero, ref reussi);
						break;
					case Parametre.TypeTelephone.cellulaire:
						telephones[i] = "Cellulaire/Mobile : " + Methodes.formatTelephone(lstTelephonesParClient[i].Numero, ref reussi);
						break;
					case Parametre.TypeTelephone.telephone:
						telephones[i] = "Téléphone/Phone : " + Methodes.formatTelephone(lstTelephonesParClient[i].Numero, ref reussi);
						break;
					case Parametre.TypeTelephone.pagette:
						telephones[i] = "Pagette/Pager : " + Methodes.formatTelephone(lstTelephonesParClient[i].Numero, ref reussi);
						break;
				}
			}
			graphics.DrawString("CLIENT :", police8, pinceauNoir, new RectangleF(30f, 102f, 240f, police8.Height));
			graphics.DrawString(client.Prenom + " " + client.Nom, police8, pinceauNoir, new RectangleF(50f, 105f + police8.Height, 500f, police8.Height));
			graphics.DrawString(client.Adresse + " " + client.Ville + " (" + Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(client.IdProvince) + "), " + client.CodePostal, police8, pinceauNoir, new RectangleF(50f, 105f + police8.Height * 2f, 400f, police8.Height * 2f));
			for (int i = 0; i != telephones.Length; i++)
			{
				// Only indices 0, 1 and 2 are printed; any further phones are dropped.
				if (i > 2)
				{
					break;
				}
				// The row position is passed through Convert.ToInt32, so the phone rows sit on
				// whole-point y values.
				graphics.DrawString(telephones[i], police8, pinceauNoir, new RectangleF(50f, Convert.ToInt32(105f + police8.Height * (i + 4f)), 340f, police8.Height));
			}
			graphics.DrawString("EXPÉDIÉ À/DELIVERED TO :", police8, pinceauNoir, new RectangleF(325f, 102f, 240f, police8.Height));
			// A blank or whitespace-only ExpedieA1 counts as no ship-to address, and "MÊME / SAME"
			// is printed instead.
			if (!string.IsNullOrWhiteSpace(this.transaction.ExpedieA1))
			{
				// ExpedieA2 to ExpedieA4 may be null even when ExpedieA1 is set, so each is
				// replaced by an empty string before drawing.
				graphics.DrawString((this.transaction.ExpedieA1 == null) ? string.Empty : this.transaction.ExpedieA1, police8, pinceauNoir, new RectangleF(340f, 105f + police8.Height, 400f, police8.Height));
				graphics.DrawString((this.transaction.ExpedieA2 == null) ? string.Empty : this.transaction.ExpedieA2, police8, pinceauNoir, new RectangleF(340f, 105f + police8.Height * 2f, 400f, police8.Height));
				graphics.DrawString((this.transaction.ExpedieA3 == null) ? string.Empty : this.transaction.ExpedieA3, police8, pinceauNoir, new RectangleF(340f, 105f + police8.Height * 3f, 400f, police8.Height));
				graphics.DrawString((this.transaction.ExpedieA4 == null) ? string.Empty : this.transaction.ExpedieA4, police8, pinceauNoir, new RectangleF(340f, 105f + police8.Height * 4f, 400f, police8.Height));
			}
			else
			{
				graphics.DrawString("MÊME / SAME", police8, pinceauNoir, new RectangleF(340f, 105f + police8.Height, 400f, police8.Height));
			}
			// Headings start at 178, each with a second row underneath. The body drawn by
			// LstDetailLivraison starts below them at y 210.
			graphics.DrawString("LIGNE/LINE", police8, pinceauNoir, new RectangleF(30f, 178f, 170f, police8.Height));
			graphics.DrawString("DESCRIPTION", police8, pinceauNoir, new RectangleF(30f, 178f + police10.Height, 100f, police8.Height));
			graphics.DrawString("PRODUIT", police8, pinceauNoir, new RectangleF(150f, 178f, 170f, police8.Height));
			graphics.DrawString("PRODUCT", police8, pinceauNoir, new RectangleF(150f, 178f + police8.Height, 120f, police8.Height));
			graphics.DrawString("STOCK", police8, pinceauNoir, new RectangleF(260f, 178f, 120f, police8.Height));
			graphics.DrawString("LOCALISATION", police8, pinceauNoir, new RectangleF(340f, 178f, 150f, police8.Height));
			graphics.DrawString("LOCATION", police8, pinceauNoir, new RectangleF(340f, 178f + police8.Height, 150f, police8.Height));
			graphics.DrawString("QUANTITÉ À LIVRER", police8, pinceauNoir, new RectangleF(440f, 178f, 300f, police8.Height));
			graphics.DrawString("QUANTITY TO SHIP", police8, pinceauNoir, new RectangleF(440f, 178f + police8.Height, 300f, police8.Height));
		}
		/// <summary>
		/// Draws delivery lines from lstLivLoc[compteur] onward until the page is full or the list
		/// ends. Each line is a block: product, stock and quantities on the first row, then the
		/// description, pieces and details below. Box counts are shown on the right. The result is
		/// reported through the fields hasMorePage and compteur.
		/// </summary>
		private void LstDetailLivraison(PdfPage page)
		{
			PdfGraphics graphics = page.Graphics;
			PdfStandardFont police9 = new PdfStandardFont(PdfFontFamily.Helvetica, 9f);
			PdfStandardFont police9Italique = new PdfStandardFont(PdfFontFamily.Helvetica, 9f, PdfFontStyle.Italic);
			PdfSolidBrush pinceauNoir = new PdfSolidBrush(Color.Black);
			PdfSolidBrush pinceauGrisPale = new PdfSolidBrush(Color.LightGray);
			// y is local and restarts at 210 on every call, so each page starts its body at the
			// same height.
			float y = 210f;
			string libellePieces;
			// The pieces and details labels follow the current language from Langue.IsAnglais.
			if (Langue.IsAnglais())
			{
				libellePieces = "Rooms : ";
			}
			else
			{
				libellePieces = "Pièces : ";
			}
			string libelleDetails;
			if (Langue.IsAnglais())
			{
				libelleDetails = "Details : ";
			}
			else
			{
				libelleDetails = "Détails : ";
			}
			// The caller has to set hasMorePage back to false before the next page. While it is
			// true, the loop body does not run and nothing is drawn.
			while (!hasMorePage)
			{
				// All lines are printed, so this page gets the final footer instead of the partial
				// one.
				if (compteur >= lstLivLoc.Count)
				{
					PiedDePageLiv(page);
					// && binds tighter than ||, so the watermark appears either when an existing
					// delivery is marked Imprime or whenever the caller is ceuillette.
					if (livraison != null && livraison.Imprime || appelePar == AppelePar.ceuillette)
					{
						graphics = Filigrane("*** DUPLICATA ***", graphics);
					}
					return;
				}
				ImpTransaction.LivLoc livLoc = lstLivLoc[compteur];
				// yLigne keeps the top of this line's block. The product, stock, quantity and box
				// columns are all drawn level with it.
				float yLigne = y;
				// The description starts one row below yLigne, under the product and stock
				// columns.
				y += police9.Height;
				RectangleF rectDescription = new RectangleF(30f, y, 310f, police9.Height);
				SizeF sizeF = police9.MeasureString(livLoc.Description);
				// The wrapped height is estimated from the single-line width in 310-point slices.
				// For example, a measured width of 700 gives 700 → 390 → 80, so two extra rows are
				// added and the description takes three rows.
				while (sizeF.Width > 310f)
				{
					rectDescription.Height += police9.Height;
					sizeF.Width -= 310f;
					y += police9.Height;
				}
				// The pieces text starts below the description, indented to x 40 and in italics.
				// Its height is estimated the same way.
				y += police9.Height;
				RectangleF rectPieces = new RectangleF(40f, y, 310f, police9Italique.Height);
				sizeF = police9Italique.MeasureString(libellePieces + " " + livLoc.Pieces);
				while (sizeF.Width > 310f)
				{
					rectPieces.Height += police9Italique.Height;
					sizeF.Width -= 310f;
					y += police9Italique.Height;
				}
				// The details text follows below, with the same 310-point width estimate.
				y += police9.Height;
				RectangleF rectNote = new RectangleF(40f, y, 310f, police9.Height);
				sizeF = police9.MeasureString(libelleDetails + " " + livLoc.Note);
				while (sizeF.Width > 310f)
				{
					rectNote.Height += police9.Height;
					sizeF.Width -= 310f;
					y += police9.Height;
				}
				// y now points past the details row. This is the height tested against the 670
				// page limit.
				y += police9.Height;
				// The page is full. The check runs before anything of this line is drawn and
				// before compteur moves on, so the whole line is printed again on the next page
				// instead of being split. The first line of a page is always drawn.
				if (y >= 670f && yLigne > 210f)
				{
					// The partial footer is drawn, and the method returns with compteur unchanged.
					PiedDePageLivPartiel(page);
					if (livraison != null && livraison.Imprime || appelePar == AppelePar.ceuillette)
					{
						graphics = Filigrane("*** DUPLICATA ***", graphics);
					}
					hasMorePage = true;
					return;
				}
				// The line number is printed only when it is positive, and the stock number only
				// when it is above 1.
				if (livLoc.Ligne > 0)
				{
					graphics.DrawString(livLoc.Ligne.ToString(), police9, pinceauNoir, new RectangleF(30f, yLigne, 60f, police9.Height));
				}
				graphics.DrawString(livLoc.NumeroProduit, police9, pinceauNoir, new RectangleF(150f, yLigne, 110f, police9.Height));
				if (livLoc.NumeroStock > 1)
				{
					graphics.DrawString(livLoc.NumeroStock.ToString(), police9, pinceauNoir, new RectangleF(260f, yLigne, 80f, police9.Height));
				}
				graphics.DrawString(livLoc.Description, police9, pinceauNoir, rectDescription);
				graphics.DrawString(libellePieces + " " + livLoc.Pieces, police9Italique, pinceauNoir, rectPieces);
				graphics.DrawString(libelleDetails + " " + livLoc.Note, police9, pinceauNoir, rectNote);
				PdfStringFormat format = new PdfStringFormat
				{
					Alignment = PdfTextAlignment.Right
				};
				int idLocalisationEnCommande = Singleton.GetInstance.GetDatabase.GetLocalisation.GetIdLocalisationEnCommande(livLoc.idSucc);
				// Localisation, Qte, IdLoc and Avant are parallel pipe-separated lists. The loop
				// indexes all of them by the position in IdLoc, so the other three need at least
				// as many entries.
				string[] localisations = livLoc.Localisation.Split('|');
				string[] quantites = livLoc.Qte.Split('|');
				string[] idsLocalisation = livLoc.IdLoc.Split('|');
				string[] avants = livLoc.Avant.Split('|');
				// qteTotale adds up every quantity that was printed. It feeds the TOTAL and the box
				// counts.
				double qteTotale = 0.0;
				// Each location i writes its quantity right-aligned at row i from yLigne. The
				// location name or expected date goes at x 340 on the same row.
				for (int i = 0; i < idsLocalisation.Length; i++)
				{
					if (Langue.IsAnglais())
					{
						// When a delivery exists and avants[i] is positive, the quantity is marked
						// as modified, drawn one row lower, and counted even if it is zero.
						// Otherwise only positive quantities are drawn and counted.
						if (livraison != null && Methodes.champDouble(avants[i]) > 0.0)
						{
							graphics.DrawString("*** Modified : " + Methodes.DecimalToString(Methodes.champDecimal(quantites[i])) + " (" + livLoc.UM + ")", police9Italique, pinceauNoir, new RectangleF(330f, yLigne + police9.Height + police9.Height * i, 170f, police9Italique.Height), format);
							qteTotale += Methodes.champDouble(quantites[i]);
						}
						else if (Methodes.champDouble(quantites[i]) > 0.0)
						{
							graphics.DrawString(Methodes.DecimalToString(Methodes.champDecimal(quantites[i])) + " (" + livLoc.UM + ")", police9Italique, pinceauNoir, new RectangleF(330f, yLigne + police9.Height * i, 170f, police9Italique.Height), format);
							qteTotale += Methodes.champDouble(quantites[i]);
						}
					}
					else if (livraison != null && Methodes.champDouble(avants[i]) > 0.0)
					{
						graphics.DrawString("*** Modifié : " + Methodes.DecimalToString(Methodes.champDecimal(quantites[i])) + " (" + livLoc.UM + ")", police9Italique, pinceauNoir, new RectangleF(330f, yLigne + police9.Height + police9.Height * i, 170f, police9Italique.Height), format);
						qteTotale += Methodes.champDouble(quantites[i]);
					}
					else if (Methodes.champDouble(quantites[i]) > 0.0)
					{
						graphics.DrawString(Methodes.DecimalToString(Methodes.champDecimal(quantites[i])) + " (" + livLoc.UM + ")", police9Italique, pinceauNoir, new RectangleF(330f, yLigne + police9.Height * i, 170f, police9Italique.Height), format);
						qteTotale += Methodes.champDouble(quantites[i]);
					}
					// An IdLoc entry that is not a number leaves localisation null, so the plain
					// location name is printed for it.
					Localisation localisation = null;
					try
					{
						localisation = Singleton.GetInstance.GetDatabase.GetLocalisation.GetLocalisation(Convert.ToInt32(idsLocalisation[i]));
					}
					catch (FormatException)
					{
					}
					// For an on-order location, the planned delivery date of the order detail tied
					// to this transaction line replaces the location name. The name is used only
					// if no such detail is found.
					if (localisation != null && localisation.TypeDeLocalisation == Localisation.Type.enCommande)
					{
						DetailCommande detailCommande = Entites.DetailCommande.GetDtlCommParIdDtlTransac(livLoc.idLigneTransaction);
						if (detailCommande != null)
						{
							if (Langue.IsAnglais())
							{
								graphics.DrawString("EXPECTED ON : ", police9Italique, pinceauNoir, new RectangleF(340f, yLigne + police9.Height * i, 100f, police9Italique.Height));
								// ToLongDateString follows the current culture and is upper-cased.
								// It sits on the row below its label.
								graphics.DrawString(detailCommande.dateLivraisonPrevue.ToLongDateString().ToUpper(), police9Italique, pinceauNoir, new RectangleF(340f, yLigne + police9.Height + police9.Height * i, 100f, police9Italique.Height));
							}
							else
							{
								graphics.DrawString("PRÉVUE LE : ", police9Italique, pinceauNoir, new RectangleF(340f, yLigne + police9.Height * i, 100f, police9Italique.Height));
								graphics.DrawString(detailCommande.dateLivraisonPrevue.ToLongDateString().ToUpper(), police9Italique, pinceauNoir, new RectangleF(340f, yLigne + police9.Height + police9.Height * i, 100f, police9Italique.Height));
							}
						}
						else
						{
							graphics.DrawString(localisations[i], police9Italique, pinceauNoir, new RectangleF(340f, yLigne + police9.Height * i, 100f, police9Italique.Height));
						}
					}
					else if (localisation != null && localisation.TypeDeLocalisation == Localisation.Type.enTransfert)
					{
						Transfert transfert = Singleton.GetInstance.GetDatabase.GetTransfert.GetTransfertParIdLigneTransac(livLoc.idLigneTransaction);
						if (transfert != null)
						{
							if (Langue.IsAnglais())
							{
								graphics.DrawString("EXPECTED ON : ", police9Italique, pinceauNoir, new RectangleF(340f, yLigne + police9.Height * i, 100f, police9Italique.Height));
								graphics.DrawString(transfert.Date.ToLongDateString().ToUpper(), police9Italique, pinceauNoir, new RectangleF(340f, yLigne + police9.Height + police9.Height * i, 100f, police9Italique.Height));
							}
							else
							{
								graphics.DrawString("PRÉVUE LE : ", police9Italique, pinceauNoir, new RectangleF(340f, yLigne + police9.Height * i, 100f, police9Italique.Height));
								graphics.DrawString(transfert.Date.ToLongDateString().ToUpper(), police9Italique, pinceauNoir, new RectangleF(340f, yLigne + police9.Height + police9.Height * i, 100f, police9Italique.Height));
							}
						}
						else
						{
							graphics.DrawString(localisations[i], police9Italique, pinceauNoir, new RectangleF(340f, yLigne + police9.Height * i, 100f, police9Italique.Height));
						}
					}
					else
					{
						graphics.DrawString(localisations[i], police9Italique, pinceauNoir, new RectangleF(340f, yLigne + police9.Height * i, 100f, police9Italique.Height));
					}
				}
				// A total is shown only when the line has more than one location. It uses
				// qteTotale, so unprinted zero quantities do not count toward it.
				if (idsLocalisation.Length > 1)
				{
					if (Langue.IsAnglais())
					{
						// The top is yLigne + Height × count − 1. With a Height of 10 and two
						// locations, that is yLigne + 19, just under the last quantity row.
						graphics.DrawString("TOTAL : " + Methodes.DecimalToString(Convert.ToDecimal(qteTotale)) + " (" + livLoc.UM + ")", police9Italique, pinceauNoir, new RectangleF(330f, yLigne + (police9.Height * idsLocalisation.Length - 1f), 170f, police9Italique.Height), format);
					}
					else
					{
						graphics.DrawString("TOTAL : " + Methodes.DecimalToString(Convert.ToDecimal(qteTotale)) + " (" + livLoc.UM + ")", police9Italique, pinceauNoir, new RectangleF(330f, yLigne + (police9.Height * idsLocalisation.Length - 1f), 170f, police9Italique.Height), format);
					}
					y += police9.Height;
				}
				// The category is looked up only for a known product. It stays null when the
				// product or its category is not found, which blocks the second box branch.
				Produit produit = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(livLoc.NumeroProduit);
				Categories categories = null;
				if (produit != null)
				{
					categories = Singleton.GetInstance.LstCategories2.Find((Categories c) => c.IdCategorie == produit.categorie);
				}
				// Products sold by the box show a fractional box count, as long as PiedCarreTotal
				// is positive so the division is defined.
				if (produit != null && produit.ControleQuantite == Produit.ControleDeLaQuantite.seVendALaBoite && livLoc.PiedCarreTotal > 0m)
				{
					// The box count is rounded to 4 decimals away from zero. For example, 45 / 20
					// gives 2.25 boxes.
					decimal d = Math.Round(Convert.ToDecimal(qteTotale) / livLoc.PiedCarreTotal, 4, MidpointRounding.AwayFromZero);
					if (!Langue.IsAnglais())
					{
						graphics.DrawString(Methodes.DecimalToString(d) + " Boîte(s)", police9, pinceauNoir, new RectangleF(510f, yLigne, 200f, police9.Height));
					}
					else
					{
						graphics.DrawString(Methodes.DecimalToString(d) + " Box(es)", police9, pinceauNoir, new RectangleF(510f, yLigne, 200f, police9.Height));
					}
				}
				else if (categories != null && categories.AffNbreBoiteLivraison && livLoc.PiedCarreTotal > 0m && livLoc.NbreUnite > 0.0)
				{
					// For example, with qteTotale 45, PiedCarreTotal 20 and NbreUnite 4: boxes =
					// floor(2.25) = 2, and the remainder is ceil(5) = 5. Each unit covers 20 / 4 =
					// 5, so units = floor(5 / 5) = 1, giving "2 Box(es) and 1 unit(s)".
					decimal nbBoites = Math.Floor(Convert.ToDecimal(qteTotale) / livLoc.PiedCarreTotal);
					decimal nbUnites = Math.Ceiling(Convert.ToDecimal(qteTotale) - nbBoites * livLoc.PiedCarreTotal);
					decimal qteParUnite = livLoc.PiedCarreTotal / Convert.ToDecimal(livLoc.NbreUnite);
					nbUnites = Math.Floor(nbUnites / qteParUnite);
					if (!Langue.IsAnglais())
					{
						graphics.DrawString(nbBoites + " Boîte(s) et " + nbUnites + " unité(s)", police9, pinceauNoir, new RectangleF(510f, yLigne, 200f, police9.Height));
					}
					else
					{
						graphics.DrawString(nbBoites + " Box(es) and " + nbUnites + " unit(s)", police9, pinceauNoir, new RectangleF(510f, yLigne, 200f, police9.Height));
					}
					if (livLoc.NbreUnite > 0.0)
					{
						if (!Langue.IsAnglais())
						{
							graphics.DrawString("(" + Methodes.DecimalToString(Math.Round(Convert.ToDecimal(livLoc.NbreUnite), 4, MidpointRounding.AwayFromZero)) + " par boîte)", police9Italique, pinceauNoir, new RectangleF(510f, yLigne + police9.Height, 200f, police9Italique.Height));
						}
						else
						{
							graphics.DrawString("(" + Methodes.DecimalToString(Math.Round(Convert.ToDecimal(livLoc.NbreUnite), 4, MidpointRounding.AwayFromZero)) + " per box)", police9Italique, pinceauNoir, new RectangleF(510f, yLigne + police9.Height, 200f, police9Italique.Height));
						}
					}
					// One more row is added for the italic per-box note drawn under the box count.
					y += police9.Height;
				}
				// A blank row separates the lines. compteur then moves on only once the whole line
				// is drawn.
				y += police9.Height;
				compteur++;
			}
		}
	}
}
