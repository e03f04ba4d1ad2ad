/*
 * Deactivates a product row in MySQL by setting actif to 0, and builds an inventory-update record
 * from the product's original and modified fields. The deactivation either opens its own Connexion
 * or runs on a command the caller supplies, and one variant also rewrites Numero in the same
 * statement. ToAcombaProduct uses the update type to choose which of the product's values feed the
 * record's number, prices, packaging and keys. It always adds one supplier entry, and adds a
 * second entry for the paired supplier when the category test and a supplier match both succeed.
 */
using WELMEVEX;
using System;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    public partial class Produit
    {
        /// <summary>
        /// Uses a fresh Connexion for this single update and opens and closes its connection around
        /// the statement. If ExecuteNonQuery throws, the Close and Clear calls are skipped and only
        /// the using block's disposal still runs.
        /// </summary>
        public void Desactiver()
        {
            using (Connexion conn = new Connexion(true))
            {
                var cmd = conn.MySqlCommande;

                cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = id;

                cmd.CommandText = "update produit set actif = 0 where id = @id;";
                conn.MySqlCommande.Connection.Open();
                cmd.ExecuteNonQuery();
                conn.MySqlCommande.Connection.Close();
                cmd.Parameters.Clear();
            }


        }
        /// <summary>
        /// Never opens or closes the connection, so the caller must pass a command whose connection
        /// is already open. Clearing the parameters afterwards lets the caller reuse the same
        /// command for its next statement.
        /// </summary>
        public void Desactiver(MySqlConnector.MySqlCommand commande)
        {


            commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = id;

            commande.CommandText = "update produit set actif = 0 where id = @id;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();


        }

        /// <summary>
        /// Same flow as the parameterless Desactiver, but a single UPDATE both deactivates the row
        /// and stores the given number in Numero.
        /// </summary>
        public void DesactiverEtUpdateNumero(string numero)
        {
            using (Connexion conn = new Connexion(true))
            {
                var cmd = conn.MySqlCommande;

                cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = id;

                cmd.Parameters.Add("@num", MySqlConnector.MySqlDbType.String).Value = numero;

                cmd.CommandText = "update produit set actif = 0 , Numero = @num where id = @id;";
                conn.MySqlCommande.Connection.Open();
                cmd.ExecuteNonQuery();
                conn.MySqlCommande.Connection.Close();
                cmd.Parameters.Clear();
            }


        }

        public Solvaria_Regroupement.InventaireUpdate.Acomba ToAcombaProduct(Comptabilite.Fournisseur fenvevio, Comptabilite.Fournisseur centura, Solvaria_Regroupement.InventaireUpdate.TypeUpdate typeUpdate, string groupeacomba, string groupedescription, string descfr, string descan, bool updateComplete)
        {
            Solvaria_Regroupement.InventaireUpdate.Acomba acombaProduit = new Solvaria_Regroupement.InventaireUpdate.Acomba();
            // A modification takes the modified code, and any other type takes the original.
            // Either blank result falls back to the modified code. For example, a promotion with
            // CodeSolvaria " " gives "" after Trim, so NumeroAcomba becomes CodeSolvariaModifie
            // trimmed.
            if (typeUpdate == Solvaria_Regroupement.InventaireUpdate.TypeUpdate.modification)
                acombaProduit.NumeroAcomba = CodeSolvariaModifie.Trim();
            else
                acombaProduit.NumeroAcomba = CodeSolvaria.Trim();

            acombaProduit.AncienNumeroAcomba = CodeSolvaria.Trim();

            if (string.IsNullOrWhiteSpace(acombaProduit.AncienNumeroAcomba))
                acombaProduit.AncienNumeroAcomba = CodeSolvariaModifie.Trim();

            if (string.IsNullOrWhiteSpace(acombaProduit.NumeroAcomba))
                acombaProduit.NumeroAcomba = CodeSolvariaModifie.Trim();



            acombaProduit.GroupeNumero = groupeacomba.Trim();
            acombaProduit.GroupeDescription = groupedescription.Trim();
            acombaProduit.Actif = true;
            acombaProduit.IdUnique = id;

            // Both descriptions are trimmed and lowercased before they are stored.
            acombaProduit.DescriptionFr = descfr.Trim().ToLower();
            acombaProduit.DescriptionAn = descan.Trim().ToLower();
            // These promo values are only defaults. The promotion branch below overwrites them.
            acombaProduit.CoutPromo = Convert.ToDecimal(CoutPromotion);
            acombaProduit.PrixPromo = Convert.ToDecimal(PrixPromotion);
            acombaProduit.TypeProduit = TypeProduitSolvaria.produit;

            // A partial modification prefers each modified amount when it is above zero. With
            // CoutModifie 0 and CoutUpdate 12.5, Cout becomes 12.5. A promotion keeps the update
            // amounts as regular prices and puts the modified amounts into the promo fields. Every
            // other case, including a modification with updateComplete true, uses the update
            // amounts.
            if (typeUpdate == Solvaria_Regroupement.InventaireUpdate.TypeUpdate.modification && updateComplete == false)
            {
                acombaProduit.Cout = CoutModifie > 0 ? CoutModifie : CoutUpdate;
                acombaProduit.Prix = PrixModifie > 0 ? PrixModifie : PrixUpdate;
            }
            else if (typeUpdate == Solvaria_Regroupement.InventaireUpdate.TypeUpdate.promotion)
            {
                acombaProduit.Cout = CoutUpdate;
                acombaProduit.Prix = PrixUpdate;
                acombaProduit.CoutPromo = CoutModifie > 0 ? CoutModifie : CoutUpdate;
                acombaProduit.PrixPromo = PrixModifie > 0 ? PrixModifie : PrixUpdate;
            }
            else
            {
                acombaProduit.Cout = CoutUpdate;
                acombaProduit.Prix = PrixUpdate;
            }


            // Packaging, unit and Cle1 follow the same rule as the prices: modified values only
            // for a partial modification, original values otherwise.
            if (typeUpdate == Solvaria_Regroupement.InventaireUpdate.TypeUpdate.modification && updateComplete == false)
            {
                acombaProduit.ContenantTotal = ContenantTotalModifie;
                acombaProduit.UniteMesure = UniteMesureModifie.Trim();
                acombaProduit.Cle1 = CollectionModifie.Trim();


            }
            else
            {
                acombaProduit.ContenantTotal = ContenantTotal;
                acombaProduit.UniteMesure = UniteMesureCode.Trim();
                acombaProduit.Cle1 = Collection.Trim();
            }

            // Cle2 defaults to the current product number. A changementcode replaces it with the
            // new supplier product number.
            acombaProduit.Cle2 = numero.Trim();
            acombaProduit.lstFourns = new List<Solvaria_Regroupement.InventaireUpdate.Acomba.Fournisseur>();
            Solvaria_Regroupement.InventaireUpdate.Acomba.Fournisseur fournfirst = new Solvaria_Regroupement.InventaireUpdate.Acomba.Fournisseur();
            fournfirst.NumeroFournisseur = NumeroFournisseurModifie.Trim();
            // The first supplier entry carries the modified supplier number as current and the
            // original supplier number as old.
            fournfirst.AncienNumeroFournisseur = NumeroFournisseur.Trim();


            // Only changementcode moves the supplier product number. Every other type keeps the
            // same number as both old and new.
            if (typeUpdate == Solvaria_Regroupement.InventaireUpdate.TypeUpdate.changementcode)
            {
                fournfirst.ProduitFournisseur = NumeroProduitModifie.Trim();
                fournfirst.AncienProduitFournisseur = numero.Trim();
                acombaProduit.Cle2 = NumeroProduitModifie.Trim();
            }
            else
            {
                fournfirst.ProduitFournisseur = numero.Trim();
                fournfirst.AncienProduitFournisseur = numero.Trim();
            }
            fournfirst.SupplierActif = FournisseurActif;


            // The comparison ignores case but not whitespace, so "ab " and "AB" count as a change.
            // When the supplier numbers differ, the new supplier number becomes the sort key. When
            // they match, the existing CleFournisseur is kept.
            fournfirst.CleTriFournisseur = NumeroFournisseur.ToUpper() != NumeroFournisseurModifie.ToUpper() ? NumeroFournisseurModifie.Trim() : CleFournisseur.Trim();
            // The name comes from the modified supplier, while the address and contact fields come
            // from the product's current supplier fields.
            fournfirst.NomFournisseur = FournisseurModifie.Trim();
            fournfirst.Address = AddresseFournisseur.Trim();
            fournfirst.Ville = VilleFournisseur.Trim();
            fournfirst.ISOCountryCode = PaysFournisseur.Trim();
            fournfirst.PostalCode = CodePostalFournisseur.Trim();
            fournfirst.TelephoneNumero = TelFournisseur.Trim();
            // Vérifie s'il y a un commissionnaire SCHLUTER pour faire la syncro.
            // produits des fournisseurs FENVEVIO/CENTURA doivent aller aussi en SCHLUTER.
            acombaProduit.lstFourns.Add(fournfirst);
            // The French category is compared case-insensitively, but the English category must
            // match in exact case.
            if (CategorieModifie.ToUpper() == "SCHLUTER" || CategorieModifieAn == "SCHLUTER")
            {
                Comptabilite.Fournisseur Cent;
                // The partner is the other supplier of the pair. If the modified supplier number
                // matches centura, the partner is fenvevio; if the original supplier number matches
                // fenvevio, the partner is centura. Both tests ignore case.
                if (NumeroFournisseurModifie.ToUpper() == centura.Numero.ToUpper())
                    Cent = fenvevio;
                else if (NumeroFournisseur.ToUpper() == fenvevio.Numero.ToUpper())
                    Cent = centura;
                else
                    Cent = null;

                // No second entry is added when neither supplier number matches the pair.
                if (Cent != null)
                {
                    Solvaria_Regroupement.InventaireUpdate.Acomba.Fournisseur fournsec = new RENSATIX.Solvaria_Regroupement.InventaireUpdate.Acomba.Fournisseur();
                    fournsec.NumeroFournisseur = Cent.Numero.Trim();
                    // The partner supplier does not change, so its number fills both the old and
                    // the new slot.
                    fournsec.AncienNumeroFournisseur = Cent.Numero.Trim();
                    // The partner's product number follows the same changementcode rule as the
                    // first entry.
                    if (typeUpdate == Solvaria_Regroupement.InventaireUpdate.TypeUpdate.changementcode)
                    {
                        fournsec.ProduitFournisseur = NumeroProduitModifie.Trim();
                        fournsec.AncienProduitFournisseur = numero.Trim();
                    }
                    else
                    {
                        fournsec.ProduitFournisseur = numero.Trim();
                        fournsec.AncienProduitFournisseur = numero.Trim();
                    }
                    fournsec.SupplierActif = Cent.Actif;



                    // Apart from the product number, every field of this entry comes from the
                    // partner supplier itself.
                    fournsec.CleTriFournisseur = Cent.CleTri.Trim();
                    fournsec.NomFournisseur = Cent.Nom.Trim();
                    fournsec.Address = Cent.Adresse.Trim();
                    fournsec.Ville = Cent.Ville.Trim();
                    fournsec.ISOCountryCode = Cent.PaysISO.Trim();
                    fournsec.PostalCode = Cent.CodePostal.Trim();
                    fournsec.TelephoneNumero = Cent.StrTelephone.Trim();

                    acombaProduit.lstFourns.Add(fournsec);


                }
            }

            // The record holds one supplier entry, or two when a paired supplier was found.
            return acombaProduit;

        }
    }


}
