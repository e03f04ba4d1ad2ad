using System;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Classe pour les quantité minimale d'un prod
    /// </summary>
    [Serializable()]
    public class QteMinimale
    {
        /// <summary>
        /// description prod
        /// </summary>
        public string Produit { get; set; }
        /// <summary>
        /// code fourn
        /// </summary>
        public string CodeFournisseur { get; set; }
        /// <summary>
        /// Description Fr
        /// </summary>
        public string ProdDescriptionFr { get; set; }
        /// <summary>
        /// Description An
        /// </summary>
        public string ProdDescriptionAn { get; set; }
        /// <summary>
        /// Description propre à la langue de l'utilisateur
        /// </summary>
        public string DescriptionProduit { get { return Langue.IsAnglais() ? ProdDescriptionAn : ProdDescriptionFr; } }

        /// <summary>
        /// Description Fr catégorie
        /// </summary>
        public string CatDescriptionFr { get; set; }
        /// <summary>
        /// Description An catégorie
        /// </summary>
        public string CatDescriptionAn { get; set; }
        /// <summary>
        /// Description catégorie propre à la langue de l'utilisateur
        /// </summary>
        public string DescriptionCategorie { get { return Langue.IsAnglais() ? CatDescriptionAn : CatDescriptionFr; } }

        /// <summary>
        /// unité mesure
        /// </summary>
        public string UM { get; set; }
        /// <summary>
        /// Succursale
        /// </summary>
        public string Succursale { get; set; }
        /// <summary>
        /// fournisseur
        /// </summary>
        public string Fournisseur { get; set; }

        /// <summary>
        /// no du founisseur
        /// </summary>
        public string NoFournisseur { get; set; }
        /// <summary>
        /// min de la qté min
        /// </summary>
        public decimal Minimum { get; set; }
        /// <summary>
        /// max de la qté min
        /// </summary>
        public decimal Maximum { get; set; }
        /// <summary>
        /// qté en main
        /// </summary>
        public decimal EnMain { get; set; }
        /// <summary>
        /// qté réservée
        /// </summary>
        public decimal Reserve { get; set; }
        /// <summary>
        /// qté en commande
        /// </summary>
        public decimal Commande { get; set; }
        /// <summary>
        /// qté disponible
        /// </summary>
        public decimal Disponible { get; set; }
        /// <summary>
        /// qté à commander
        /// </summary>
        public decimal ACommander { get; set; }
        /// <summary>
        /// idproduit
        /// </summary>
        public int IdProduit;
        /// <summary>
        /// idSuccursale
        /// </summary>
        public int IdSuccursale;
        /// <summary>
        /// id stock
        /// </summary>
        public int IdStock;
        /// <summary>
        /// bool pour savoir la ligne est sélectionner ou non
        /// </summary>
        public bool Selectionner;
        /// <summary>
        /// bool pour ignorer la reserve
        /// </summary>
        public bool IgnorerReserve;
        /// <summary>
        /// code upc
        /// </summary>
        public string Cup;
        /// <summary>
        /// id categorie
        /// </summary>
        public int IdCategorie;

        /// <summary>
        /// constructeur par défaut
        /// </summary>
        public QteMinimale() { }

        /// <summary>
        /// constructeur complet
        /// </summary>
        /// <param name="prod">produit</param>
        /// <param name="descripFr">description produit Fr</param>
        /// <param name="descripAn">description produit An</param>
        /// <param name="um">unité mesure</param>
        /// <param name="min">Quantité minimale</param>
        /// <param name="max">Quantité maximale</param>
        /// <param name="enMain">Quantité en main</param>
        /// <param name="res">Quantité réservée</param>
        /// <param name="enComm">Quantité en commande</param>
        /// <param name="fourn">fournisseur</param>
        /// <param name="succ">succursale</param>
        /// <param name="idProd">id du produit</param>
        /// <param name="idSucc">id de la succursale</param>
        /// <param name="NoFourn">no du founisseur</param>
        /// <param name="selonEnMain">si true on calcul la quantité à commander selon la quantité en main,
        ///                           si false on calcul la quantité à commander selon la quantité disponible</param>
        /// <param name="idStck">id stock</param>
        /// <param name="ignorerReserve">bool pour ignorer la réserve</param>
        /// <param name="cup">code upc du produit</param>
        /// <param name="idCategorie">id de la catégorie du produit</param>
        /// <param name="catDescFr">Description Fr de la catégorie</param>
        /// <param name="catDescAn">Description An de la catégorie</param>
        /// <param name="codeFourn">code fourn du produit</param>
        public QteMinimale(string prod, string descripFr, string descripAn, string um, decimal min, decimal max, decimal enMain, decimal res,
            decimal enComm, string fourn, string succ, int idProd, int idSucc, string NoFourn, bool selonEnMain, int idStck, bool ignorerReserve, string cup, int idCategorie,
            string catDescFr, string catDescAn, string codeFourn)
        {
            // CodeFournisseur is set from prod here and then overwritten by codeFourn further
            // down, so only codeFourn remains.
            this.Produit = prod;
            this.CodeFournisseur = prod;
            this.ProdDescriptionFr = descripFr;
            this.ProdDescriptionAn = descripAn;
            this.UM = um;
            this.Minimum = min;
            this.Maximum = max;
            // Quantities are rounded to 4 decimals, with halves rounded away from zero: 2.00005
            // becomes 2.0001.
            this.EnMain = Math.Round(enMain, 4, MidpointRounding.AwayFromZero);
            this.Reserve = Math.Round(res, 4, MidpointRounding.AwayFromZero);
            this.Commande = Math.Round(enComm, 4, MidpointRounding.AwayFromZero);
            this.Fournisseur = fourn;
            this.Succursale = succ;
            this.IdProduit = idProd;
            this.IdSuccursale = idSucc;
            this.NoFournisseur = NoFourn;
            this.IdStock = idStck;
            this.IgnorerReserve = ignorerReserve;
            this.Cup = cup;
            this.IdCategorie = idCategorie;
            this.CatDescriptionFr = catDescFr;
            this.CatDescriptionAn = catDescAn;
            this.CodeFournisseur = codeFourn;

            // Available equals on hand minus reserved plus on order. With 10 on hand, 3 reserved
            // and 5 on order, it is 12.
            this.Disponible = Math.Round(EnMain - Reserve + Commande, 4, MidpointRounding.AwayFromZero);

            // A maximum of 0 or less means no maximum is set, so ACommander keeps its default of
            // 0.
            if (Maximum > 0)
            {
                // With a maximum of 20 and the figures above, ordering by on hand gives 10, and
                // ordering by available gives 8.
                if (selonEnMain) this.ACommander = Maximum - EnMain;
                else ACommander = Maximum - Disponible;

                // Stock above the maximum gives a negative result, which is clamped to 0.
                if (ACommander < 0) this.ACommander = 0;
            }
        }

        /// <summary>
        /// méthode pour delete les quantités minimales d'un produit
        /// </summary>
        public void DeleteMin()
        {
            connexion.Commande.Parameters.Add("@idProd", MySqlConnector.MySqlDbType.Int32).Value = IdProduit;
            connexion.Commande.Parameters.Add("@idSucc", MySqlConnector.MySqlDbType.Int32).Value = IdSuccursale;
            // Removes the min and max setting for this product and branch only.
            connexion.Commande.CommandText = "delete from succursale_produit where idsuccursale = @idSucc and idproduit = @idProd;";
            connexion.ExecuteNonQuery();
        }

        private static ConnexionMySQL connexion = new ConnexionMySQL();

        /// <summary>
        /// énumérateur
        /// </summary>
        public enum Selon { enMain = 0, disponible = 1 };
    }
}
