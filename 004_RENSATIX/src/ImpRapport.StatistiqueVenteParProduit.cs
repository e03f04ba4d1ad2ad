/*
 * Prints the detail pages of a sales-by-product statistics report, one page per PrintPage
 * callback, using state kept in fields of the partial ImpRapport class. compteur indexes the next
 * product in lstProduits, fournisseur and codeCategorie hold the supplier and category currently
 * open, and changement records that the closing subtotals for a group were already drawn. Each
 * call resumes at compteur and prints group headers, product lines and subtotals until the page
 * reaches basDePage, then sets HasMorePages. Once every product is printed, a call draws the final
 * subtotals and the grand total and returns without requesting another page.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using Interfaces;
using MoreLinq;
using RENSATIX.Entites;
using System;

namespace RENSATIX
{
	public partial class ImpRapport : PrintDocument
	{
		/// <summary>
		/// Groups are detected only by comparing each product with the stored fournisseur and
		/// codeCategorie, so a supplier or category whose products are not consecutive in
		/// lstProduits gets a new header each time it reappears. The amounts in every subtotal are
		/// summed over the whole list by filtering, not over the lines just printed.
		/// </summary>
		private void DetailStatistiqueVenteParProduit(PrintPageEventArgs ev)
		{
			// The null-forgiving operator asserts that PrintPageEventArgs supplies a Graphics
			// surface; every drawing call below goes through it.
			Graphics objeto_Grafico = ev.Graphics!;

			Font normal = new Font("Times New Roman", 8f, FontStyle.Bold);
			Font normalPetit = new Font("Times New Roman", 7f);
			Font gras = new("Times New Roman", 7f, FontStyle.Bold);
			SolidBrush brush = new(Color.Black);
			SolidBrush brushGris = new SolidBrush(Color.LightGray);
			Pen pen = new Pen(brush);
			// Right alignment is used for all numeric columns so amounts line up on the right edge
			// of their rectangles.
			StringFormat formatDroit = new StringFormat();
			formatDroit.Alignment = StringAlignment.Far;
			StringFormat formatCentré = new StringFormat();
			formatCentré.Alignment = StringAlignment.Center;

			//Position Y de début d'impression
			int posY = normalPetit.Height * 11 + 10;
			//Boucler jusqu'à la fin de la page
			while (!ev.HasMorePages)
			{
				#region Boucle d'impression des produits

				// Reached once compteur passes the end of lstProduits, after the last product line
				// or at once for an empty list; this path closes the open groups, prints the grand
				// total and returns.
				if (compteur >= lstProduits.Count)
				{
					#region Impression du Grand total

					//On imprime le sous-total pour le dernière catégorie:
					if (!isGrouperParFourn)
					{
						// The category being closed is that of the last printed product, so its
						// description is looked up from lstProduits[compteur - 1]; the compteur >
						// 0 guard avoids index -1, leaving the label as plain TOTAL.
						string strDescriptionCategorie = string.Empty;
						Categories? categorieTmp = null;
						if (compteur > 0)
							categorieTmp = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == lstProduits[compteur - 1].IdCategorie);
						if (categorieTmp != null && Langue.IsAnglais())
							strDescriptionCategorie = categorieTmp.DescriptionAn;
						else if (categorieTmp != null && !Langue.IsAnglais())
							strDescriptionCategorie = categorieTmp.DescriptionFr;

						//Imprimer le sous-total de la catégorie
						objeto_Grafico.DrawString("TOTAL " + strDescriptionCategorie, gras, brush, new Rectangle(160, posY, 300, normalPetit.Height));

						#region Calculer les sous-totaux

						//Sous-total
						double valVente = lstProduits.FindAll(p => p.CodeCategorie.Equals(codeCategorie)).Sum(p => p.Vente);
						// Sale and cost are summed over every product in the list carrying the
						// open category code, wherever it appears.
						double valCout = lstProduits.FindAll(p => p.CodeCategorie.Equals(codeCategorie)).Sum(p => p.Cout);
						objeto_Grafico.DrawString(valVente.ToString("C"), gras, brush, new Rectangle(410, posY, 80, normalPetit.Height), formatDroit);
						objeto_Grafico.DrawString(valCout.ToString("C"), gras, brush, new Rectangle(475, posY, 80, normalPetit.Height), formatDroit);
						// Profit, then margin on sale and markup on cost: with a sale of 200 and a
						// cost of 150, profit is 50, valPerCent prints 25.00% and valPerCent2
						// prints 33.33%.
						double valBen = valVente - valCout;
						double valPerCent = (valBen * 100) / valVente;
						// A zero cost is replaced by 0.01 before the markup division, so it yields
						// a very large percentage instead of infinity; a profit of 10 then prints
						// as about 100000%.
						if (valCout == 0)
							valCout = 0.01f;
						double valPerCent2 = (valBen * 100) / valCout;
						objeto_Grafico.DrawString(valBen.ToString("C"), gras, brush, new Rectangle(545, posY, 80, normalPetit.Height), formatDroit);
						objeto_Grafico.DrawString(valPerCent.ToString("F") + "%", gras, brush, new Rectangle(640, posY, 80, normalPetit.Height), formatDroit);
						objeto_Grafico.DrawString(valPerCent2.ToString("F") + "%", gras, brush, new Rectangle(735, posY, 80, normalPetit.Height), formatDroit);

						// Advances one line so the supplier total below is drawn under this
						// subtotal.
						posY += normalPetit.Height;

						#endregion
					}
					else
					{
						//Calculer le nombre de catégories pour le fourn
						int nbCat = lstProduits.FindAll(p => p.Fournisseur.Equals(fournisseur)).DistinctBy(p => p.IdCategorie).ToList().Count;

						#region Calculer les ventes des categories du fournisseur en cours

						// In grouping mode the category subtotal is printed only if the supplier
						// has more than one distinct IdCategorie, counted with MoreLinq's
						// DistinctBy just above; with a single category the supplier total gives
						// the same figures.
						double valVente = lstProduits.FindAll(p => p.Fournisseur.Equals(fournisseur)).Sum(p => p.Vente);
						double valCat = lstProduits.FindAll(p => p.CodeCategorie.Equals(codeCategorie) && p.Fournisseur.Equals(fournisseur)).Sum(p => p.Vente);
						double percVenteCat = 0;

						#endregion

						//S'il y a plus d'une catégorie pour le fournisseur en cours, imprimer un total pour le % vente
						if (nbCat > 1)
						{
							// Share of the supplier's sales taken by the open category, rounded to
							// two decimals with halves away from zero: 300 out of 1200 gives
							// 25.00.
							percVenteCat = Math.Round(valCat * 100 / valVente, 2, MidpointRounding.AwayFromZero);

							string strDescriptionCategorie = string.Empty;
							Categories? categorieTmp = null;
							if (compteur > 0)
								categorieTmp = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == lstProduits[compteur - 1].IdCategorie);
							if (categorieTmp != null && Langue.IsAnglais())
								strDescriptionCategorie = categorieTmp.DescriptionAn;
							else if (categorieTmp != null && !Langue.IsAnglais())
								strDescriptionCategorie = categorieTmp.DescriptionFr;

							//Imprimer le sous-total de la catégorie
							if (Langue.IsAnglais())
								objeto_Grafico.DrawString("TOTAL " + strDescriptionCategorie + " (" + percVenteCat.ToString("N2") + "% OF S.)", gras, brush, new Rectangle(160, posY, 300, normalPetit.Height));
							else
								objeto_Grafico.DrawString("TOTAL " + strDescriptionCategorie + " (" + percVenteCat.ToString("N2") + "% DES V.)", gras, brush, new Rectangle(160, posY, 300, normalPetit.Height));

							#region Calculer les sous-totaux

							//Sous-total
							valVente = lstProduits.FindAll(p => p.CodeCategorie.Equals(codeCategorie) && p.Fournisseur.Equals(fournisseur)).Sum(p => p.Vente);
							// valVente was reassigned just above and now holds only this
							// category's sales for this supplier, so every figure on this line
							// describes that category alone.
							double valCout = lstProduits.FindAll(p => p.CodeCategorie.Equals(codeCategorie) && p.Fournisseur.Equals(fournisseur)).Sum(p => p.Cout);
							objeto_Grafico.DrawString(valVente.ToString("C"), gras, brush, new Rectangle(410, posY, 80, normalPetit.Height), formatDroit);
							objeto_Grafico.DrawString(valCout.ToString("C"), gras, brush, new Rectangle(475, posY, 80, normalPetit.Height), formatDroit);
							double valBen = valVente - valCout;
							double valPerCent = (valBen * 100) / valVente;
							if (valCout == 0)
								valCout = 0.01f;
							double valPerCent2 = (valBen * 100) / valCout;
							objeto_Grafico.DrawString(valBen.ToString("C"), gras, brush, new Rectangle(545, posY, 80, normalPetit.Height), formatDroit);
							objeto_Grafico.DrawString(valPerCent.ToString("F") + "%", gras, brush, new Rectangle(640, posY, 80, normalPetit.Height), formatDroit);
							objeto_Grafico.DrawString(valPerCent2.ToString("F") + "%", gras, brush, new Rectangle(735, posY, 80, normalPetit.Height), formatDroit);

							posY += normalPetit.Height;

							#endregion
						}
					}

					//Imprimer le sous-total du fournisseur de la catégorie
					objeto_Grafico.DrawString("TOTAL " + fournisseur, gras, brush, new Rectangle(10, posY, 300, normalPetit.Height));

					#region Calculer les sous-totaux

					//Sous-total
					double valVenteF = lstProduits.FindAll(p => p.Fournisseur.Equals(fournisseur)).Sum(p => p.Vente);
					// The supplier total is drawn in both modes; its sums cover every product
					// whose Fournisseur equals the stored fournisseur.
					double valCoutF = lstProduits.FindAll(p => p.Fournisseur.Equals(fournisseur)).Sum(p => p.Cout);
					objeto_Grafico.DrawString(valVenteF.ToString("C"), gras, brush, new Rectangle(410, posY, 80, normalPetit.Height), formatDroit);
					objeto_Grafico.DrawString(valCoutF.ToString("C"), gras, brush, new Rectangle(475, posY, 80, normalPetit.Height), formatDroit);
					double valBenF = valVenteF - valCoutF;
					double valPerCentF = (valBenF * 100) / valVenteF;
					if (valCoutF == 0)
						valCoutF = 0.01f;
					double valPerCent2F = (valBenF * 100) / valCoutF;
					objeto_Grafico.DrawString(valBenF.ToString("C"), gras, brush, new Rectangle(545, posY, 80, normalPetit.Height), formatDroit);
					objeto_Grafico.DrawString(valPerCentF.ToString("F") + "%", gras, brush, new Rectangle(640, posY, 80, normalPetit.Height), formatDroit);
					objeto_Grafico.DrawString(valPerCent2F.ToString("F") + "%", gras, brush, new Rectangle(735, posY, 80, normalPetit.Height), formatDroit);

					// Two lines of space are left before the separating rule of the grand total.
					posY += normalPetit.Height * 2;

					#endregion

					//Ligne du total
					objeto_Grafico.DrawLine(pen, 30, posY, ev.PageBounds.Width - 50, posY);
					// The GRAND TOTAL label uses the larger font, so the position advances by that
					// font's height.
					posY += normal.Height;
					objeto_Grafico.DrawString("GRAND TOTAL", normal, brush, new Rectangle(160, posY, 100, normal.Height));

					#region Calculer les sous-totaux

					//Sous-total
					double valVenteG = lstProduits.Sum(p => p.Vente);
					// Grand totals sum every product in the list regardless of supplier or
					// category.
					double valCoutG = lstProduits.Sum(p => p.Cout);
					objeto_Grafico.DrawString(valVenteG.ToString("C"), gras, brush, new Rectangle(410, posY, 80, gras.Height), formatDroit);
					// The cost amount is drawn one gras line below the other grand-total figures.
					objeto_Grafico.DrawString(valCoutG.ToString("C"), gras, brush, new Rectangle(475, posY + gras.Height, 80, gras.Height), formatDroit);
					double valBenG = valVenteG - valCoutG;
					double valPerCentG = (valBenG * 100) / valVenteG;
					if (valCoutG == 0)
						valCoutG = 0.01f;
					double valPerCent2G = (valBenG * 100) / valCoutG;
					objeto_Grafico.DrawString(valBenG.ToString("C"), gras, brush, new Rectangle(545, posY, 80, gras.Height), formatDroit);
					objeto_Grafico.DrawString(valPerCentG.ToString("F") + "%", gras, brush, new Rectangle(640, posY, 80, gras.Height), formatDroit);
					objeto_Grafico.DrawString(valPerCent2G.ToString("F") + "%", gras, brush, new Rectangle(735, posY, 80, gras.Height), formatDroit);

					#endregion

					#endregion

					// Leaving without setting HasMorePages ends the document after this page.
					return;
				}

				#endregion

				//Obtenir l'enregistement
				ImpProduit produit = lstProduits[compteur];

				//Imprimer la ligne de sous-totaux et le nom de la catégorie
				if (isGrouperParFourn && !fournisseur.Equals(produit.Fournisseur))
				{
					#region Sous-totaux pour la catégorie

					// A supplier change closes the previous supplier with its open category
					// subtotal (when it has several categories) and its supplier total; nothing is
					// closed for the first product or when changement shows these lines were
					// already drawn before a page break.
					if (!changement && compteur > 0)
					{
						#region Calculer le nombre de catégories pour le fourn

						int nbCat = lstProduits.FindAll(p => p.Fournisseur.Equals(fournisseur)).DistinctBy(p => p.IdCategorie).ToList().Count;

						#endregion

						//Description de la catégorie du "Sous-total"
						#region Calculer les ventes des categories du fournisseur en cours

						double valVente = lstProduits.FindAll(p => p.Fournisseur.Equals(fournisseur)).Sum(p => p.Vente);
						double valCat = lstProduits.FindAll(p => p.CodeCategorie.Equals(codeCategorie) && p.Fournisseur.Equals(fournisseur)).Sum(p => p.Vente);
						double percVenteCat = 0;

						#endregion

						//S'il y a plus d'une catégorie pour le fournisseur en cours, imprimer un total pour le % vente
						if (nbCat > 1)
						{
							percVenteCat = Math.Round(valCat * 100 / valVente, 2, MidpointRounding.AwayFromZero);

							string strDescriptionCat = string.Empty;
							Categories? categorieTmp = null;
							if (compteur > 0)
								categorieTmp = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == lstProduits[compteur - 1].IdCategorie);
							if (categorieTmp != null && Langue.IsAnglais())
								strDescriptionCat = categorieTmp.DescriptionAn;
							else if (categorieTmp != null && !Langue.IsAnglais())
								strDescriptionCat = categorieTmp.DescriptionFr;

							//Imprimer le sous-total de la catégorie
							if (Langue.IsAnglais())
								objeto_Grafico.DrawString("TOTAL " + strDescriptionCat + " (" + percVenteCat.ToString("N2") + "% OF S.)", gras, brush, new Rectangle(160, posY, 300, normalPetit.Height));
							else
								objeto_Grafico.DrawString("TOTAL " + strDescriptionCat + " (" + percVenteCat.ToString("N2") + "% DES V.)", gras, brush, new Rectangle(160, posY, 300, normalPetit.Height));

							#region Calculer les sous-totaux

							//Sous-total
							valVente = lstProduits.FindAll(p => p.CodeCategorie.Equals(codeCategorie) && p.Fournisseur.Equals(fournisseur)).Sum(p => p.Vente);
							double valCout = lstProduits.FindAll(p => p.CodeCategorie.Equals(codeCategorie) && p.Fournisseur.Equals(fournisseur)).Sum(p => p.Cout);
							objeto_Grafico.DrawString(valVente.ToString("C"), gras, brush, new Rectangle(410, posY, 80, normalPetit.Height), formatDroit);
							objeto_Grafico.DrawString(valCout.ToString("C"), gras, brush, new Rectangle(475, posY, 80, normalPetit.Height), formatDroit);
							double valBen = valVente - valCout;
							double valPerCent = (valBen * 100) / valVente;
							if (valCout == 0)
								valCout = 0.01f;
							double valPerCent2 = (valBen * 100) / valCout;
							objeto_Grafico.DrawString(valBen.ToString("C"), gras, brush, new Rectangle(545, posY, 80, normalPetit.Height), formatDroit);
							objeto_Grafico.DrawString(valPerCent.ToString("F") + "%", gras, brush, new Rectangle(640, posY, 80, normalPetit.Height), formatDroit);
							objeto_Grafico.DrawString(valPerCent2.ToString("F") + "%", gras, brush, new Rectangle(735, posY, 80, normalPetit.Height), formatDroit);

							posY += normalPetit.Height;

							#endregion
						}

						//Imprimer le sous-total du fournisseur de la catégorie
						objeto_Grafico.DrawString("TOTAL " + fournisseur, gras, brush, new Rectangle(10, posY, 300, normalPetit.Height));

						#region Calculer les sous-totaux

						//Sous-total
						double valVenteF = lstProduits.FindAll(p => p.Fournisseur.Equals(fournisseur)).Sum(p => p.Vente);
						double valCoutF = lstProduits.FindAll(p => p.Fournisseur.Equals(fournisseur)).Sum(p => p.Cout);
						objeto_Grafico.DrawString(valVenteF.ToString("C"), gras, brush, new Rectangle(410, posY, 80, normalPetit.Height), formatDroit);
						objeto_Grafico.DrawString(valCoutF.ToString("C"), gras, brush, new Rectangle(475, posY, 80, normalPetit.Height), formatDroit);
						double valBenF = valVenteF - valCoutF;
						double valPerCentF = (valBenF * 100) / valVenteF;
						if (valCoutF == 0)
							valCoutF = 0.01f;
						double valPerCent2F = (valBenF * 100) / valCoutF;
						objeto_Grafico.DrawString(valBenF.ToString("C"), gras, brush, new Rectangle(545, posY, 80, normalPetit.Height), formatDroit);
						objeto_Grafico.DrawString(valPerCentF.ToString("F") + "%", gras, brush, new Rectangle(640, posY, 80, normalPetit.Height), formatDroit);
						objeto_Grafico.DrawString(valPerCent2F.ToString("F") + "%", gras, brush, new Rectangle(735, posY, 80, normalPetit.Height), formatDroit);

						posY += normalPetit.Height;

						#endregion

						// Marks the closing subtotals as printed; if the header below does not
						// fit, the same product is processed again on the next page and this flag
						// keeps the subtotals from being drawn twice.
						changement = true;
					}

					#endregion

					// One line of space separates the subtotals from the next header.
					posY += normalPetit.Height;

					// A new page is requested once posY is within 100 units of basDePage; continue
					// then exits the loop because HasMorePages is true, compteur is left
					// unchanged, and the product is printed under its header on the next page.
					if((posY) >= basDePage - 100)
					{
						ev.HasMorePages = true;
						continue;
					}
					// The header is about to be printed, so the next group change must draw its
					// own subtotals again.
					changement = false;

					#region Imprimer le nom du fournisseur pour le mode de regroupement

					#region Nom du fourn

					//Rectangle gris derrière le nom du fournisseur
					objeto_Grafico.FillRectangle(brushGris, new Rectangle(10, posY, ev.PageBounds.Width - 50, normalPetit.Height));
					//Nom du fournisseur
					if (!string.IsNullOrWhiteSpace(produit.Fournisseur))
						objeto_Grafico.DrawString(produit.Fournisseur.ToUpper(), normal, brush, new Rectangle(10, posY, 300, normal.Height));
					else
						objeto_Grafico.DrawString("SANS FOURNISSEUR", normal, brush, new Rectangle(10, posY, 300, normal.Height));

					// Updated only after the subtotals, since their filters need the previous
					// supplier; later products of the same supplier then skip this branch.
					fournisseur = produit.Fournisseur;

					posY += normal.Height * 2;

					#endregion

					#region Nom de la catégorie

					//Description catégorie
					string strDescriptionCategorie = string.Empty;
					// The category heading for the new supplier comes from the current product,
					// since it opens that supplier's first category.
					Categories? categorieProduit = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.IdCategorie);
					if (categorieProduit != null && Langue.IsAnglais())
						strDescriptionCategorie = categorieProduit.DescriptionAn;
					else if (categorieProduit != null && !Langue.IsAnglais())
						strDescriptionCategorie = categorieProduit.DescriptionFr;
					if (Langue.IsAnglais())
						objeto_Grafico.DrawString(produit.CodeCategorie + " " + strDescriptionCategorie, normal, brush, new Rectangle(10, posY, 500, normal.Height));

					// codeCategorie is set here whatever the language, so following products of
					// the same category under this supplier go straight to the product line.
					codeCategorie = produit.CodeCategorie;
					posY += normalPetit.Height;

					#endregion

					#endregion
				}
				else if (!codeCategorie.Equals(produit.CodeCategorie))
				{
					#region Sous-totaux pour la catégorie

					// Handles a category change within the same supplier, or any category change
					// when not grouping; subtotals for the previous category are skipped for the
					// first product and after a page break that already drew them.
					if (compteur > 0 && !changement)
					{
						// Without grouping, the category subtotal is printed with sums that cover
						// the category across all suppliers.
						if (!isGrouperParFourn)
						{
							//Description de la catégorie du "Sous-total"
							string strDescriptionCat = string.Empty;
							Categories? categorieTmp = null;
							if (compteur > 0)
								categorieTmp = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == lstProduits[compteur - 1].IdCategorie);
							if (categorieTmp != null && Langue.IsAnglais())
								strDescriptionCat = categorieTmp.DescriptionAn;
							else if (categorieTmp != null && !Langue.IsAnglais())
								strDescriptionCat = categorieTmp.DescriptionFr;

							//Imprimer le sous-total de la catégorie
							objeto_Grafico.DrawString("TOTAL " + strDescriptionCat, gras, brush, new Rectangle(160, posY, 300, normalPetit.Height));

							#region Calculer les sous-totaux

							//Sous-total
							double valVente = lstProduits.FindAll(p => p.CodeCategorie.Equals(codeCategorie)).Sum(p => p.Vente);
							double valCout = lstProduits.FindAll(p => p.CodeCategorie.Equals(codeCategorie)).Sum(p => p.Cout);
							objeto_Grafico.DrawString(valVente.ToString("C"), gras, brush, new Rectangle(410, posY, 80, normalPetit.Height), formatDroit);
							objeto_Grafico.DrawString(valCout.ToString("C"), gras, brush, new Rectangle(475, posY, 80, normalPetit.Height), formatDroit);
							double valBen = valVente - valCout;
							double valPerCent = (valBen * 100) / valVente;
							if (valCout == 0)
								valCout = 0.01f;
							double valPerCent2 = (valBen * 100) / valCout;
							objeto_Grafico.DrawString(valBen.ToString("C"), gras, brush, new Rectangle(545, posY, 80, normalPetit.Height), formatDroit);
							objeto_Grafico.DrawString(valPerCent.ToString("F") + "%", gras, brush, new Rectangle(640, posY, 80, normalPetit.Height), formatDroit);
							objeto_Grafico.DrawString(valPerCent2.ToString("F") + "%", gras, brush, new Rectangle(735, posY, 80, normalPetit.Height), formatDroit);

							#endregion
						}
						else
						{
							#region Calculer le nombre de catégories pour le fourn

							// With grouping, the same rule as on a supplier change applies: the
							// subtotal and its sales share appear only when the supplier has
							// several categories.
							int nbCat = lstProduits.FindAll(p => p.Fournisseur.Equals(fournisseur)).DistinctBy(p => p.IdCategorie).ToList().Count;

							#endregion

							//Description de la catégorie du "Sous-total"
							#region Calculer les ventes des categories du fournisseur en cours

							double valVente = lstProduits.FindAll(p => p.Fournisseur.Equals(fournisseur)).Sum(p => p.Vente);
							double valCat = lstProduits.FindAll(p => p.CodeCategorie.Equals(codeCategorie) && p.Fournisseur.Equals(fournisseur)).Sum(p => p.Vente);
							double percVenteCat = 0;

							#endregion

							//S'il y a plus d'une catégorie pour le fournisseur en cours, imprimer un total pour le % vente
							if (nbCat > 1)
							{
								percVenteCat = Math.Round(valCat * 100 / valVente, 2, MidpointRounding.AwayFromZero);

								string strDescriptionCat = string.Empty;
								Categories? categorieTmp = null;
								if (compteur > 0)
									categorieTmp = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == lstProduits[compteur - 1].IdCategorie);
								if (categorieTmp != null && Langue.IsAnglais())
									strDescriptionCat = categorieTmp.DescriptionAn;
								else if (categorieTmp != null && !Langue.IsAnglais())
									strDescriptionCat = categorieTmp.DescriptionFr;

								//Imprimer le sous-total de la catégorie
								if (Langue.IsAnglais())
									objeto_Grafico.DrawString("TOTAL " + strDescriptionCat + " (" + percVenteCat.ToString("N2") + "% OF S.)", gras, brush, new Rectangle(160, posY, 300, normalPetit.Height));
								else
									objeto_Grafico.DrawString("TOTAL " + strDescriptionCat + " (" + percVenteCat.ToString("N2") + "% DES V.)", gras, brush, new Rectangle(160, posY, 300, normalPetit.Height));

								#region Calculer les sous-totaux

								//Sous-total
								valVente = lstProduits.FindAll(p => p.CodeCategorie.Equals(codeCategorie) && p.Fournisseur.Equals(fournisseur)).Sum(p => p.Vente);
								double valCout = lstProduits.FindAll(p => p.CodeCategorie.Equals(codeCategorie) && p.Fournisseur.Equals(fournisseur)).Sum(p => p.Cout);
								objeto_Grafico.DrawString(valVente.ToString("C"), gras, brush, new Rectangle(410, posY, 80, normalPetit.Height), formatDroit);
								objeto_Grafico.DrawString(valCout.ToString("C"), gras, brush, new Rectangle(475, posY, 80, normalPetit.Height), formatDroit);
								double valBen = valVente - valCout;
								double valPerCent = (valBen * 100) / valVente;
								if (valCout == 0)
									valCout = 0.01f;
								double valPerCent2 = (valBen * 100) / valCout;
								objeto_Grafico.DrawString(valBen.ToString("C"), gras, brush, new Rectangle(545, posY, 80, normalPetit.Height), formatDroit);
								objeto_Grafico.DrawString(valPerCent.ToString("F") + "%", gras, brush, new Rectangle(640, posY, 80, normalPetit.Height), formatDroit);
								objeto_Grafico.DrawString(valPerCent2.ToString("F") + "%", gras, brush, new Rectangle(735, posY, 80, normalPetit.Height), formatDroit);

								#endregion
							}
						}

						// Same flag as for supplier changes, so a page break before the category
						// heading does not repeat these subtotals.
						changement = true;
					}

					#endregion

					posY += normalPetit.Height;

					// Same page-room test as for a supplier header: 100 units are kept free above
					// basDePage, and the product is retried on the next page.
					if ((posY) >= basDePage - 100)
					{
						ev.HasMorePages = true;
						continue;
					}
					changement = false;

					#region Imprime description catégorie

					// Adds extra space above the category heading, except for the very first
					// product of the report.
					if (compteur > 0)
						posY += normal.Height;

					//Descrition catégorie
					string strDescriptionCategorie = string.Empty;
					Categories? categorieProduit = null;
					// The description is looked up only after the first product; for compteur 0
					// the heading shows the category code alone.
					if (compteur > 0)
						categorieProduit = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == produit.IdCategorie);
					if (categorieProduit != null && Langue.IsAnglais())
						strDescriptionCategorie = categorieProduit.DescriptionAn;
					else if (categorieProduit != null && !Langue.IsAnglais())
						strDescriptionCategorie = categorieProduit.DescriptionFr;
					objeto_Grafico.DrawString(produit.CodeCategorie + " " + strDescriptionCategorie, normal, brush, new Rectangle(10, posY, 500, normal.Height));

					// Recording the new code sends the following products of this category
					// straight to the product line.
					codeCategorie = produit.CodeCategorie;
					posY += normalPetit.Height;

					#endregion
				}

				#region Imprimer produit

				// Product line columns: code, description, quantity, sale, cost, profit, margin
				// and markup, the numeric ones right-aligned.
				objeto_Grafico.DrawString(produit.CodeProduit, normalPetit, brush, new Rectangle(10, posY, 115, normalPetit.Height));
				// The English description starts at x 150 and the French one at x 130 in a wider
				// box, so both end at x 370.
				if (Langue.IsAnglais())
					objeto_Grafico.DrawString(produit.DescriptionAn, normalPetit, brush, new Rectangle(150, posY, 220, normalPetit.Height));
				else
					objeto_Grafico.DrawString(produit.DescriptionFr, normalPetit, brush, new Rectangle(130, posY, 240, normalPetit.Height));
				// The unit of measure whose Id matches IdUM adds its code after the quantity;
				// without a match the bare quantity is printed.
				Mesure? mesure = Singleton.GetInstance.LstMesures.Find(m => m.Id == produit.IdUM);
				string strQte;
				if (mesure != null)
					strQte = $"{Methodes.DecimalToString(Convert.ToDecimal(produit.QteVendue))} {mesure.Code}";
				else
					strQte = Methodes.DecimalToString(Convert.ToDecimal(produit.QteVendue));
				objeto_Grafico.DrawString(strQte, normalPetit, brush, new Rectangle(350, posY, 80, normalPetit.Height), formatDroit);
				objeto_Grafico.DrawString(produit.Vente.ToString("C"), normalPetit, brush, new Rectangle(410, posY, 80, normalPetit.Height), formatDroit);
				objeto_Grafico.DrawString(produit.Cout.ToString("C"), normalPetit, brush, new Rectangle(475, posY, 80, normalPetit.Height), formatDroit);
				double valBenProduit = produit.Vente - produit.Cout;
				// Per-product margin and markup use the same formulas as the subtotals.
				double valPerCentProduit = (valBenProduit * 100) / produit.Vente;
				// A zero cost is set to 0.01 on the product before the markup division, as in the
				// totals.
				if (produit.Cout == 0f)
					produit.Cout = 0.01f;
				double valPerCent2Produit = (valBenProduit * 100) / produit.Cout;
				objeto_Grafico.DrawString(valBenProduit.ToString("C"), normalPetit, brush, new Rectangle(545, posY, 80, normalPetit.Height), formatDroit);
				objeto_Grafico.DrawString(valPerCentProduit.ToString("F") + "%", normalPetit, brush, new Rectangle(640, posY, 80, normalPetit.Height), formatDroit);
				objeto_Grafico.DrawString(valPerCent2Produit.ToString("F") + "%", normalPetit, brush, new Rectangle(735, posY, 80, normalPetit.Height), formatDroit);

				#endregion

				// compteur advances only after the line is drawn, so a product whose header forces
				// a page break is not skipped.
				compteur++;
				posY += normalPetit.Height;

				// Setting HasMorePages ends the while loop; the next PrintPage call resumes at
				// compteur, starting again at the top position.
				if (posY >= basDePage)
					ev.HasMorePages = true;
			}
		}
	}
}
