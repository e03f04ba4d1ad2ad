/*
 * Draws an installer order as PDF pages with Syncfusion, one header and one block of detail rows
 * per page. EnteteCommandePoseur loads the transaction, its client and the client's phones from
 * the database. It then draws the client block, the delivery block and the column header band.
 * LstDetailCommandePoseur draws rows from lstDtlCommandePoseur starting at index compteur, and
 * sets hasMorePage when the page fills. After the last row it draws the comment and the footer.
 * Both methods read the shared fields commandePoseur and imprimerPrix, so their header and row
 * columns use matching x positions (10, 50, 100, about 400, 480–600).
 */
using Syncfusion.Pdf;
using Syncfusion.Pdf.Grid;
using Syncfusion.Pdf.Graphics;
using System;
using System.Collections.Generic;
using System.Drawing;
using RENSATIX.Entites;
using RENSATIX.Comptabilite;
using System.Linq;

namespace RENSATIX.PDF
{
	partial class ImpTransac
	{
		#region Methodes

		/// <summary>
		/// Methode qui permet d'imprimer l'entête du pdf.
		/// </summary>
		/// <param name="page">La page du document.</param>
		private void EnteteCommandePoseur(PdfPage page)
		{
			PdfGraphics graphics = page.Graphics;

			PdfStandardFont fonteNormale10 = new PdfStandardFont(PdfFontFamily.Helvetica, 10);
			PdfStandardFont fonteNormale9 = new PdfStandardFont(PdfFontFamily.Helvetica, 9);
			PdfStandardFont fonteNormale8 = new PdfStandardFont(PdfFontFamily.Helvetica, 8);

			PdfSolidBrush brush = new PdfSolidBrush(Color.Black);
			PdfPen blackPen = new PdfPen(Color.Black);

            // Each lookup needs the id returned by the one before it: transaction, then client,
            // then that client's phones.
            Transaction T = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParId(commandePoseur.IdTransaction, null, null, true);
            Comptabilite.Client C = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(T.IdClient, null, null, true);
            List<Comptabilite.Client.Telephone> TELS = Singleton.GetInstance.GetDatabase.GetClient.GetLstTelephonesParClient(C.IdClient, null, null);      
			// A phone whose type matches no case below leaves its slot null.
			string[] arrPhone = new string[TELS.Count];
			
            bool na = false;
            for (int i = 0; i < TELS.Count; i++)
            {
                switch (TELS[i].TypeTelephone)
                {
                    case Parametre.TypeTelephone.fax:
                        arrPhone[i] = "Télécopieur/Fax : " + Methodes.formatTelephone(TELS[i].Numero, ref na);
                        break;
                    case Parametre.TypeTelephone.cellulaire:
                        arrPhone[i] = "Cellulaire/Mobile : " + Methodes.formatTelephone(TELS[i].Numero, ref na);
                        break;
                    case Parametre.TypeTelephone.telephone:
                        arrPhone[i] = "Téléphone/Phone : " + Methodes.formatTelephone(TELS[i].Numero, ref na);
                        break;
                    case Parametre.TypeTelephone.pagette:
                        arrPhone[i] = "Pagette/Pager : " + Methodes.formatTelephone(TELS[i].Numero, ref na);
                        break;
                }
            }
			// AfficherClientCommandeFS decides whether the client block is drawn and how the
			// delivery block is filled.
			Parametre P = new Parametre(null, null, true);

			#region 1st part

			if (P.AfficherClientCommandeFS)
			{
			    // Rows sit at 125 + n × 8pt height − 10pt height: the name is row 1, the address
			    // is row 2 with two lines of room for wrapping, and phones are rows 4 and 5 (i +
			    // 4).
			    graphics.DrawString("CLIENT", fonteNormale8, brush, new RectangleF(30, 120 - fonteNormale10.Height, 240, fonteNormale8.Height));

			    graphics.DrawString(C.Prenom + " " + C.Nom, fonteNormale8, brush, new RectangleF(50, 125 + fonteNormale8.Height - fonteNormale10.Height, 220, fonteNormale8.Height));
			    graphics.DrawString(C.Adresse + " " + C.Ville + " (" + Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(C.IdProvince, null, null) + "), " + C.CodePostal, fonteNormale8, brush, new RectangleF(50, 125 + (fonteNormale8.Height * 2) - fonteNormale10.Height, 220, fonteNormale8.Height * 2));

			    for (int i = 0; i < arrPhone.Length; i++)
			    {
			        // Only the first two phones are drawn; i = 2 stops the loop.
			        if (i > 1) { break; }
			        graphics.DrawString(arrPhone[i], fonteNormale8, brush, new RectangleF(50, Convert.ToInt32(125 + fonteNormale8.Height * (i + 4) - fonteNormale10.Height), 220, fonteNormale8.Height));
			    }
			}

			#endregion

			#region 2nd part (Client value)

			graphics.DrawString("EXPÉDIÉ À / DELIVERED TO :", fonteNormale8, brush, new RectangleF(320, 120 - fonteNormale10.Height, 240, fonteNormale8.Height));

			// The delivery block takes one of three cases. Explicit ExpedieA lines win. Otherwise,
			// when the client block is hidden, the client's address and phones move here.
			// Otherwise "MÊME / SAME" points to the client block already shown.
			if (!string.IsNullOrWhiteSpace(T.ExpedieA1))
			{
			    // The null checks turn a missing shipping line into empty text.
			    graphics.DrawString(T.ExpedieA1 == null ? string.Empty : T.ExpedieA1, fonteNormale8, brush, new RectangleF(340, 125 + fonteNormale8.Height - fonteNormale10.Height, 220, fonteNormale8.Height));
			    graphics.DrawString(T.ExpedieA2 == null ? string.Empty : T.ExpedieA2, fonteNormale8, brush, new RectangleF(340, 125 + fonteNormale8.Height * 2 - fonteNormale10.Height, 220, fonteNormale8.Height));
			    graphics.DrawString(T.ExpedieA3 == null ? string.Empty : T.ExpedieA3, fonteNormale8, brush, new RectangleF(340, 125 + fonteNormale8.Height * 3 - fonteNormale10.Height, 220, fonteNormale8.Height));
			    graphics.DrawString(T.ExpedieA4 == null ? string.Empty : T.ExpedieA4, fonteNormale8, brush, new RectangleF(340, 125 + fonteNormale8.Height * 4 - fonteNormale10.Height, 220, fonteNormale8.Height * 2));
			}
			else if (!P.AfficherClientCommandeFS)
			{
			    // This uses the same rows as the client block, shifted to x = 340, but without the
			    // name.
			    graphics.DrawString(C.Adresse + " " + C.Ville + " (" + Singleton.GetInstance.GetDatabase.GetProvince.GetNomProvinceParId(C.IdProvince, null, null) + "), " + C.CodePostal, fonteNormale8, brush, new RectangleF(340, 125 + (fonteNormale8.Height * 2) - fonteNormale10.Height, 220, fonteNormale8.Height * 2));

			    for (int i = 0; i < arrPhone.Length; i++)
			    {
			        if (i > 1) { break; }
			        graphics.DrawString(arrPhone[i], fonteNormale8, brush, new RectangleF(340, Convert.ToInt32(125 + fonteNormale8.Height * (i + 4) - fonteNormale10.Height), 220, fonteNormale8.Height));
			    }
			}
			else
			{
			    graphics.DrawString("MÊME / SAME", fonteNormale8, brush, new RectangleF(340, 125 + fonteNormale8.Height - fonteNormale10.Height, 400, fonteNormale8.Height));
			}

			#endregion

			//Ligne séparant les informations du client et de l'entreprise du tableau contenant les détails de la commande
			graphics.DrawLine(blackPen, 0, 195, page.Size.Width, 195);

			//Rectangle des détails
			PdfLinearGradientBrush _brushDetails = new PdfLinearGradientBrush(new RectangleF(0, 195, page.Size.Width, 30), new PdfColor(Color.White), new PdfColor(Color.LightGray), 90);
			// The gradient band covers y 195–225 behind the two-line column headers.
			graphics.DrawRectangle(_brushDetails, new RectangleF(0, 195, page.Size.Width, 30));

			//Header de la table qui contient les détails de la commande
			//Ligne
			graphics.DrawString("LIGNE", fonteNormale9, brush, new RectangleF(10, 200, 80, fonteNormale10.Height));
			graphics.DrawString("LINE", fonteNormale9, brush, new RectangleF(10, 200 + fonteNormale10.Height, 80, fonteNormale10.Height));

			//Code
			graphics.DrawString("CODE", fonteNormale9, brush, new RectangleF(50, 200, 100, fonteNormale10.Height));

			//Installation
			graphics.DrawString("INSTALLATION", fonteNormale9, brush, new RectangleF(100, 200, 100, fonteNormale10.Height));
			graphics.DrawString("DÉTAILS/DETAILS", fonteNormale9, brush, new RectangleF(100, 200 + fonteNormale10.Height, 100, fonteNormale10.Height));

			//Quantite
			if (commandePoseur.TypeCommande == CommandePoseur.Type.commande)
			{
				graphics.DrawString("QUANTITÉ", fonteNormale9, brush, new RectangleF(400, 200, 80, fonteNormale10.Height));
				graphics.DrawString("QUANTITY", fonteNormale9, brush, new RectangleF(400, 200 + fonteNormale10.Height, 80, fonteNormale10.Height));
			}
			else if (commandePoseur.TypeCommande == CommandePoseur.Type.heure)
			{
				graphics.DrawString("HEURE", fonteNormale9, brush, new RectangleF(400, 200, 80, fonteNormale10.Height));
				graphics.DrawString("HOUR", fonteNormale9, brush, new RectangleF(400, 200 + fonteNormale10.Height, 80, fonteNormale10.Height));
			}

			//Prix
			if (imprimerPrix)
			{
				graphics.DrawString("PRIX", fonteNormale9, brush, new RectangleF(510, 200, 100, fonteNormale10.Height));
				graphics.DrawString("PRICE", fonteNormale9, brush, new RectangleF(510, 200 + fonteNormale10.Height, 100, fonteNormale10.Height));

				//Total
				graphics.DrawString("TOTAL", fonteNormale9, brush, new RectangleF(570, 200, 200, fonteNormale10.Height));
			}

		}

		/// <summary>
		/// Draws detail rows for one page, resuming at compteur, until the page is full or the list
		/// is done. If hasMorePage is already true on entry, nothing is drawn.
		/// </summary>
		private void LstDetailCommandePoseur(PdfPage page)
		{
			PdfGraphics graphics = page.Graphics;

			PdfStandardFont fonteNormale8 = new PdfStandardFont(PdfFontFamily.Helvetica, 8);

			PdfSolidBrush brush = new PdfSolidBrush(Color.Black);
			PdfPen blackPen = new PdfPen(Color.Black);
			PdfStringFormat r = new PdfStringFormat();
			r.Alignment = PdfTextAlignment.Right;

			// Rows start at 240, below the header band that ends at 225.
			int Y = 240;
			while (!this.hasMorePage)
			{
				if (compteur < lstDtlCommandePoseur.Count)
				{
					//Variables
					CommandePoseur.Detail Ligne = lstDtlCommandePoseur[this.compteur];

					//Ligne
					graphics.DrawString(Ligne.Ligne.ToString(), fonteNormale8, brush, new RectangleF(10, Y, 40, fonteNormale8.Height));

					//Code
					graphics.DrawString(Ligne.Code, fonteNormale8, brush, new RectangleF(50, Y, 50, fonteNormale8.Height));

					//Quantite
					graphics.DrawString(Methodes.DecimalToString(Ligne.Quantite), fonteNormale8, brush, new RectangleF(385, Y, 60, fonteNormale8.Height), r);

					// The unit of measure is printed only for commande orders.
					if (commandePoseur.TypeCommande == CommandePoseur.Type.commande)
						graphics.DrawString(Ligne.UM, fonteNormale8, brush, new RectangleF(450, Y, 60, fonteNormale8.Height));

					//Prix
					if (imprimerPrix)
					{
						// "C" formats with the current culture's currency.
						graphics.DrawString(Ligne.Cout.ToString("C"), fonteNormale8, brush, new RectangleF(480, Y, 60, fonteNormale8.Height), r);
						// The total is quantity × cost rounded to cents away from zero. For
						// example, 3 × 1.125 = 3.375 becomes 3.38.
						graphics.DrawString(Math.Round(Convert.ToDecimal(Ligne.Quantite) * Ligne.Cout, 2, MidpointRounding.AwayFromZero).ToString("C"), fonteNormale8, brush, new RectangleF(540, Y, 60, fonteNormale8.Height), r);
					}

					//Installation
					SizeF _size = fonteNormale8.MeasureString(Ligne.Installation);
					// The rectangle keeps the row's starting Y, while Y itself moves down for each
					// extra wrapped line.
					RectangleF rect = new RectangleF(100, Y, 300, fonteNormale8.Height);
					// This estimates wrapped lines from the single-line width. A 650pt width loops
					// twice (650 → 350 → 50), giving a three-line rectangle and moving Y down two
					// lines.
					while (_size.Width > 300)
					{
						Y += (int)fonteNormale8.Height;
						_size.Width -= 300;
						rect.Height += fonteNormale8.Height;
					}
					graphics.DrawString(Ligne.Installation, fonteNormale8, brush, rect);

					//Details
					if (Ligne.Details == null)
						Ligne.Details = string.Empty;
					_size = fonteNormale8.MeasureString(Ligne.Details);
					// Details start one line plus 5 below the Y already moved down by
					// Installation's wrapping. Details' own wrapping moves Y further.
					rect = new RectangleF(100, Y + fonteNormale8.Height + 5, 300, fonteNormale8.Height);
					while (_size.Width > 300)
					{
						Y += (int)fonteNormale8.Height;
						_size.Width -= 300;
						rect.Height += fonteNormale8.Height;
					}
					graphics.DrawString(Ligne.Details, fonteNormale8, brush, rect);

					//Incrementage de i et du saut de ligne
					Y += Convert.ToInt32(fonteNormale8.Height * 3) + 5;
					// compteur lives outside the method, so the next page resumes at the first
					// undrawn row.
					compteur++;

					//Validation du saut de page
					if (Y >= 650 && compteur < lstDtlCommandePoseur.Count)
						hasMorePage = true;
				}
				else
				{
					//Commentaire avec document
					SizeF _size = fonteNormale8.MeasureString(commandePoseur.Commentaire.Replace("\n", ""));
					RectangleF rect = new RectangleF(10, Y + fonteNormale8.Height, page.Size.Width - 40, fonteNormale8.Height);
					while (_size.Width > (page.Size.Width - 40))
					{
						_size.Width -= (page.Size.Width - 40);
						rect.Height += fonteNormale8.Height;
					}

					//Validation du saut de page pour le commentaire
					if (Y >= (670 + fonteNormale8.Height))
					{
						hasMorePage = true;
						break;
					}

					graphics.DrawString("COMMENTAIRE/COMMENT", fonteNormale8, brush, new RectangleF(10, Y, 300, fonteNormale8.Height));

					// The newline replacement changes the stored comment on commandePoseur, not
					// just the drawn text.
					if (commandePoseur.Commentaire.Contains("\n"))
						commandePoseur.Commentaire = commandePoseur.Commentaire.Replace("\n", " ");

					graphics.DrawString(commandePoseur.Commentaire, fonteNormale8, brush, rect);

					//Pied de page
					PiedPageCommandePoseur(page);

					// Leaving with hasMorePage still false marks this page as the last one.
					break;
				}
			}
		}

		#endregion
	}
}
