/*
 * Builds printable invoice detail rows from transaction lines. FactureDetailDto.FromDetail takes
 * one Transaction.Detail and loads its product, stock and category through a GetDatabase2 helper
 * on the caller's MySqlCommand. It then works out the code column, the description in the client's
 * language, the note with order status or shipping date, the text of any price agreement discount,
 * and a box and unit count. Zero amounts become null. FactureDetailDataSource.GetLignes returns an
 * empty list.
 */
using WELMEVEX;
using DevExpress.XtraReports.UI;
using jSignature.Tools;
using MySqlConnector;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace MobileRensatix.Models
{
    /// <summary>
    /// One invoice line in display form; amounts are nullable so FromDetail can turn zeros into
    /// blanks.
    /// </summary>
    [DisplayName("Ligne de transaction")]
    public class FactureDetailDto
    {
        public int Reference { get; set; }

        /// <summary>
        /// Null when FromDetail hides the line number; see the rule applied to ligne.
        /// </summary>
        public int? Ligne { get; set; }

        public int NumeroStock { get; set; }

        public Transaction.Detail.TypeDeLigne TypeLigne { get; set; }

        /// <summary>
        /// Product number, stock number, or both separated by a newline, depending on client and
        /// distributor settings.
        /// </summary>
        public string ProduitStock { get; set; }

        public string Description { get; set; }

        public string Piece { get; set; }

        public string UM { get; set; }

        public string LigneAffichage { get; set; }

        public string Note { get; set; }

        public string InstructionSpeciale { get; set; }

        public string MarquePriveeAn { get; set; }

        public string MarquePriveeFr { get; set; }

        public decimal? QteVendue { get; set; }

        public decimal? QteExpedie { get; set; }

        /// <summary>
        /// Text such as "3 Bte, 2 Un", or empty when no box count applies.
        /// </summary>
        public string NbreBoite { get; set; }

        public decimal? PrixVente { get; set; }

        public decimal? Prix { get; set; }

        public decimal? PrixRegulier { get; set; }

        /// <summary>
        /// Fraction rather than percentage: the detail's value divided by 100.
        /// </summary>
        public decimal? Escompte { get; set; }

        public decimal? Cout { get; set; }

        public decimal? Total { get; set; }

        /// <summary>
        /// Agreement discount percentages joined with " +", or empty.
        /// </summary>
        public string Entente { get; set; }

        public bool RetenueContractuelle { get; set; }

        /// <summary>
        /// Reads only from the database through commande. The agreement lists are filtered on
        /// copies made by FindAll, so the caller's lists are not changed. client is dereferenced
        /// before its later null checks, so it must not be null.
        /// </summary>
        public static FactureDetailDto FromDetail(MySqlCommand commande, Transaction.Detail d, RENSATIX.Entites.Parametre param, Transaction transaction,
            RENSATIX.Comptabilite.Client client, List<RENSATIX.Entites.EntentePrixClient.Client> ententes_produit,
            List<RENSATIX.Entites.EntentePrixClient.Categorie> ententes_categorie, bool impQte, bool moduleDistributeurActif)
        {
            // Divisor for the returned Escompte, for example 12.5 becomes 0.125.
            int cog = 100;

            var db = new RENSATIX.Entites.GetDatabase2();

            Produit produit = null;
            if (d.IdProduit.HasValue)
                produit = db.GetProduit.GetProduitParId(commande, d.IdProduit.Value);

            RENSATIX.Entites.Stock stock = null;
            if (d.IdStock.HasValue)
                stock = db.GetStock.GetStockParId(commande, d.IdStock.Value);

            // Stock used only for the box count; when the line has no stock, the product's latest
            // stock is used. The code column still uses the line's own stock.
            Stock stockRecherche = stock;
            if (stockRecherche == null && produit != null)
                stockRecherche = db.GetStock.GetDernierStockPourUnProduit(commande, produit.id);

            Categories categorie = null;
            if (produit != null)
                categorie = db.GetCategorie.GetCategorieParId(commande, produit.categorie);

            //Produit / Stock
            string produitStock = string.Empty;
            // The code column stays empty unless the client prints product codes.
            if (client.ImprimerCodeProduit)
            {
                var codeProduit = string.Empty;
                var codeStock = string.Empty;
                if (produit != null) codeProduit = produit.numero;
                // Stock numbers below 1 are treated as absent.
                if (stock != null && stock.numero >= 1) codeStock = stock.numero.ToString();
                // Assembly lines show the detail's own ProduitStock text instead of a catalogue
                // number.
                if (d.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble) codeProduit = d.ProduitStock;
                // Without distributor mode the stock number replaces the product number, for
                // example "45" rather than "A12". In distributor mode both print, "A12" then "45"
                // on the next line.
                if (!param.Distributeur)
                {
                    if (!string.IsNullOrWhiteSpace(codeStock)) produitStock = codeStock;
                    else produitStock = codeProduit;
                }
                else
                {
                    produitStock = codeProduit;
                    if (!string.IsNullOrWhiteSpace(codeStock)) produitStock += Environment.NewLine + codeStock;
                }
            }

            //Description
            var description = d.Description;
            if (produit != null)
            {
                // A non-blank private brand name in the client's language replaces the description
                // when the parameter enables it.
                if (param.ImprimerMarquePrivee && ((client.LangueDuClient == Parametre.Langue.francais && !string.IsNullOrWhiteSpace(produit.marquePriveeFr)) ||
                    (client.LangueDuClient == Parametre.Langue.anglais && !string.IsNullOrWhiteSpace(produit.marquePriveeAn))))
                {
                    if (client.LangueDuClient == Parametre.Langue.anglais)
                        description = produit.marquePriveeAn;
                    else if (client.LangueDuClient == Parametre.Langue.francais)
                        description = produit.marquePriveeFr;
                }
                else if (d.Description == produit.descriptionFr || d.Description == produit.descriptionAn)
                {
                    if (client.LangueDuClient == Parametre.Langue.anglais && !string.IsNullOrWhiteSpace(produit.descriptionAn))
                        description = produit.descriptionAn;
                    else if (client.LangueDuClient == Parametre.Langue.francais && !string.IsNullOrWhiteSpace(produit.descriptionFr))
                        description = produit.descriptionFr;
                }
            }

            //Note
            var note = d.Note;
            // Order status or shipping date can produce a note even when the line's note is blank,
            // but only on transactions that are not invoices or direct invoices.
            if (!string.IsNullOrWhiteSpace(d.Note) ||
                (transaction != null && transaction.TypeTransaction != Transaction.TypeDeTransaction.facture && transaction.TypeTransaction != Transaction.TypeDeTransaction.factureDirecte && (d.StatutDeLaCommande.HasValue || d.DateExpedition.HasValue)))
            {
                // Status and date text are added only when the distributor module is active.
                if (moduleDistributeurActif && transaction != null && transaction.TypeTransaction != Transaction.TypeDeTransaction.facture && transaction.TypeTransaction != Transaction.TypeDeTransaction.factureDirecte)
                {
                    // A whitespace-only note is reset so that no blank line comes before the added
                    // text.
                    if (string.IsNullOrWhiteSpace(note)) note = string.Empty;
                    if (d.StatutDeLaCommande.HasValue)
                    {
                        if (!string.IsNullOrWhiteSpace(note)) note += Environment.NewLine;
                        var bengais = client.LangueDuClient == Parametre.Langue.anglais;
                        note += Transaction.Detail.StatutCommandeToString(d.StatutDeLaCommande.Value, bengais);
                        // The shipping date follows the status in parentheses, except for the
                        // avisera status. ToShortDateString uses the current culture's format.
                        if (d.DateExpedition.HasValue && d.StatutDeLaCommande.Value != Transaction.Detail.StatutCommande.avisera) note += " (" + d.DateExpedition.Value.ToShortDateString() + ") ";
                    }
                    else if (d.DateExpedition.HasValue)
                    {
                        if (!string.IsNullOrWhiteSpace(note)) note += Environment.NewLine;
                        if (client.LangueDuClient == Parametre.Langue.anglais) note += "SHIPPING DATE: " + d.DateExpedition.Value.ToShortDateString();
                        else note += "DATE D'EXPÉDITION: " + d.DateExpedition.Value.ToShortDateString();
                    }
                }
            }

            //Entente
            var ententeEscompte = string.Empty;
            // Agreement text is worked out only when the line has no discount of its own and has a
            // product.
            if (!d.Escompte.HasValue && produit != null)
            {
                var client_entente = ententes_produit.FindAll(en => en.IdProduit == produit.id);
                // Agreements that take effect after today are dropped. Those marked as expiring
                // are dropped once their end date is before today; unmarked ones stay whatever the
                // end date.
                client_entente.RemoveAll(ent => ent.EntrerEnVigueur.Date > DateTime.Now.Date);
                client_entente.RemoveAll(ent => ent.EntenteExpire && ent.ValideJusquau.HasValue && ent.ValideJusquau.Value.Date < DateTime.Now.Date);

                // Category agreements must also match the product's manufacturer, with a null
                // manufacturer compared as an empty string.
                var cat_entente = ententes_categorie.FindAll(en => en.IdCategorie == produit.categorie && en.Fabricant == (produit.Fabricant == null ? string.Empty : produit.Fabricant));
                cat_entente.RemoveAll(ent => ent.EntrerEnVigueur.Date > DateTime.Now.Date);
                cat_entente.RemoveAll(ent => ent.EntenteExpire && ent.ValideJusquau.HasValue && ent.ValideJusquau.Value.Date < DateTime.Now.Date);
                cat_entente.RemoveAll(ent => !string.IsNullOrWhiteSpace(ent.Fabricant) && ent.Fabricant != (produit.Fabricant == null ? string.Empty : produit.Fabricant));

                RENSATIX.Entites.EntentePrixClient.Client entenClient = null;
                RENSATIX.Entites.EntentePrixClient.Categorie entenCategorie = null;
                // The first remaining entry wins, so the order of the incoming lists decides
                // between overlapping agreements.
                if (client_entente.Count > 0) entenClient = client_entente.First();
                if (cat_entente.Count > 0) entenCategorie = cat_entente.First();

                // Calcul du prix standard pour les ententes pour mieux mettre a jour le
                // pourcentage d'ententes appliquer meme si l'escompte ne soit plus bon
                var vPourcentEscompte = default(decimal);
                if (d.Escompte.HasValue) vPourcentEscompte = d.Escompte.Value / 100;
                var vPrixReg = d.PrixRegulier.HasValue ? d.PrixRegulier.Value : 0;
                var vPrix = Math.Round(d.Prix.GetValueOrDefault() - (d.Prix.GetValueOrDefault() * vPourcentEscompte), 2, MidpointRounding.AwayFromZero);

                // A client product agreement takes priority; the category agreement is used only
                // when no client agreement remains.
                if (entenClient != null)
                {
                    // Special prices and non-discount price types produce no agreement text.
                    if (entenClient.PrixSpecial.HasValue || entenClient.TypePrix != RENSATIX.Entites.EntentePrixClient.TypeDePrix.na) //- Si le type application n est pas un escompte
                    {

                    }
                    else if (entenClient.Escompte.HasValue) //- S il y a un escompte de donne
                    {
                        //Valider si l'escompte de l'entente etait appliquee au moment de la transaction
                        if (RENSATIX.Methodes.ValiderSiRabaisClientAppliquer(commande, client.IdClient, produit, stock, vPrix))
                        {
                            // The discount is shown only if the regular price is above the rounded
                            // line price, so a line sold at regular price shows nothing.
                            if (vPrixReg > vPrix)
                            {
                                ententeEscompte = RENSATIX.Methodes.PourcentageToString(entenClient.Escompte.Value);
                                // The third discount is read only when a second one exists.
                                if (entenClient.Escompte02.HasValue)
                                {
                                    var escomp02 = RENSATIX.Methodes.PourcentageToString(entenClient.Escompte02.Value);
                                    if (entenClient.Escompte03.HasValue) escomp02 += " +" + RENSATIX.Methodes.PourcentageToString(entenClient.Escompte03.Value);
                                    ententeEscompte += " +" + escomp02;
                                }
                            }
                        }
                    }
                }
                else if (entenCategorie != null)
                {
                    if (entenCategorie.TypePrix != RENSATIX.Entites.EntentePrixClient.TypeDePrix.na) //- Si le type application n est pas un escompte
                    {

                    }
                    else if (entenCategorie.Escompte.HasValue) //- S il y a un escompte de donne
                    {
                        //Valider si l'escompte de l'entente etait appliquee au moment de la transaction
                        if (RENSATIX.Methodes.ValiderSiRabaisClientAppliquer(commande, client.IdClient, produit, stock, vPrix))
                        {
                            if (vPrixReg > vPrix)
                            {
                                ententeEscompte = RENSATIX.Methodes.PourcentageToString(entenCategorie.Escompte.Value);
                                if (entenCategorie.Escompte2.HasValue)
                                {
                                    var escomp02 = RENSATIX.Methodes.PourcentageToString(entenCategorie.Escompte2.Value);
                                    if (entenCategorie.Escompte3.HasValue) escomp02 += " +" + RENSATIX.Methodes.PourcentageToString(entenCategorie.Escompte3.Value);
                                    ententeEscompte += " +" + escomp02;
                                }
                            }
                        }
                    }
                }
            }

            //Colonne QteVendue
            var display_boite = string.Empty;
            // The box count needs quantities enabled, a category set to show boxes, a stock with a
            // positive container total, and a positive quantity sold.
            if (impQte && categorie != null && categorie.AffNbreBoiteLivraison && stockRecherche != null && stockRecherche.ContenantTotal > 0 && d.QteVendue != null && d.QteVendue > 0)
            {
                // Skipped when a container holds one item and the unit count is 0 or 1, since
                // boxes would then just repeat the quantity.
                if (stockRecherche.ContenantTotal != 1 || (stockRecherche.NbreUnite != 0 && stockRecherche.NbreUnite != 1))
                {
                    var calcul = RENSATIX.Methodes.CalculDeLaQuantite(stockRecherche.ContenantTotal, stockRecherche.NbreUnite, d.QteVendue.Value);

                    var txtcalcul = string.Empty;
                    if (client != null && client.LangueDuClient == Parametre.Langue.francais) txtcalcul = calcul.Boite + " Bte";
                    else txtcalcul = calcul.Boite + " Box";
                    // The unit part is appended only when some units remain outside full boxes.
                    if (calcul.Unite != 0)
                    {
                        if (client != null && client.LangueDuClient == Parametre.Langue.francais) txtcalcul += ", " + calcul.Unite + " Un";
                        else txtcalcul += ", " + calcul.Unite + " Un";
                    }
                    display_boite = txtcalcul;
                }
            }

            //Ligne a supprimer si necessaire
            int? ligne = d.Ligne;
            if ((d.Ligne == 0 || d.TypeLigne == Transaction.Detail.TypeDeLigne.installationDetaille || d.RetenueContractuelle == true) || d.TypeLigne == Transaction.Detail.TypeDeLigne.procedeFabrication) ligne = null;

            //PrixVente
            decimal? prix_vente;
            // A zero sale price becomes null. A null PrixVente also fails the zero comparison and
            // stays null.
            if (d.PrixVente != 0) prix_vente = d.PrixVente;
            else prix_vente = null;
            // Assembly lines show the detail's Prix as their sale price, overriding the value
            // above.
            if (d.TypeLigne == Transaction.Detail.TypeDeLigne.ensemble) prix_vente = d.Prix; //On met le prix des produits a l'ENSEMBLE

            return new FactureDetailDto()
            {
                Reference = d.Reference,
                Ligne = ligne,
                NumeroStock = d.NumeroStock,
                ProduitStock = produitStock,
                Description = description,
                Piece = d.Piece,
                UM = d.UM,
                LigneAffichage = d.LigneAffichage,
                Note = note,
                InstructionSpeciale = d.InstructionSpeciale,
                MarquePriveeAn = d.MarquePriveeAn,
                MarquePriveeFr = d.MarquePriveeFr,
                QteVendue = d.QteVendue,
                QteExpedie = d.QteExpedie,
                NbreBoite = display_boite,
                PrixVente = prix_vente,
                Prix = d.Prix,
                PrixRegulier = d.PrixRegulier,
                Escompte = d.Escompte == null ? (decimal?)null : d.Escompte / cog,
                Cout = d.Cout,
                Total = d.Total != 0 ? d.Total : (decimal?)null,
                Entente = ententeEscompte,
                RetenueContractuelle = d.RetenueContractuelle,
                TypeLigne = d.TypeLigne,                
            };
        }
    }

    [DisplayName("Facture - Lignes de détail")]
    public class FactureDetailDataSource
    {
        /// <summary>
        /// Returns a new empty list on each call.
        /// </summary>
        public List<FactureDetailDto> GetLignes()
        {
            return new List<FactureDetailDto>();
        }
    }
}
