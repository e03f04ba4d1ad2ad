/*
 * Nested enums list the options a product uses: unit conversion, weight unit, quantity control,
 * status, product type and flat-rate billing, each with its own integer codes. The subcontractor
 * class adds a Delete routine that removes one row from produit_fabrication_soustraitant through a
 * command the caller supplies.
 */
using System;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class Produit
    {
        #region CONSTANTES

        public enum TypeConversion
        {
            na = 0,
            metrecarre = 1,
            pmp = 2
        }

        public enum MesurePoid
        {
            lb = 0,
            oz = 1,
            kg = 2,
            g = 3,
            /// <summary>
            /// With no explicit value, aucun takes 4, the next integer after g = 3.
            /// </summary>
            aucun
        }

        public enum ControleDeLaQuantite
        {
            aucun = 0,
            seVendALaBoite = 1,
            seVendEnMultipleDe = 2
        }


        public enum StatutSolvaria
        {
            nonApplicable = 0,
            retire = 1,
            discontinue = 2
        }



        /// <summary>
        /// Cette enum est populée dans la table db : rensatix->produit_specificites_solvaria les id sont (0, 1, 2)
        /// </summary>
        public enum TypeProduitSolvaria
        {
            entete = 0,
            produit = 1,
            client = 2

        }

        public enum FacturationForfaitaire
        {
            nePasInclure = 0,
            inclureDansMateriaux = 1,
            inclureDansInstallation = 2
        }

        public partial class Fabrication
        {
            #region Class Sous traitant 

            public partial class SousTraitant
            {

                /// <summary>
                /// Runs on the caller's command, so that command's connection must already be open,
                /// and any transaction on the command applies; the row is matched by
                /// IdFabricationSousTraitant.
                /// </summary>
                public void Delete(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idfabrication_soustraitant", MySqlDbType.Int32).Value = IdFabricationSousTraitant;
                    commande.CommandText = "DELETE FROM produit_fabrication_soustraitant WHERE idfabrication_soustraitant = @idfabrication_soustraitant;";
                    commande.ExecuteNonQuery();
                    // Removing the parameter lets the same command be reused without a duplicate
                    // @idfabrication_soustraitant.
                    commande.Parameters.Clear(); //Par mesure de sécurité
                }


            }
            #endregion
            /// <summary>
            /// With no explicit values, these members number 0 through 6 in declaration order, so
            /// reordering them changes their integer codes.
            /// </summary>
            public enum Statut
            {
                planification,
                encours,
                pause,
                enattentefabrication,
                enattenteapprobation,
                erreur,
                complete
            }



        }

        #endregion
    }
}
