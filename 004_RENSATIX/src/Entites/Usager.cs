#region Using
using MySqlConnector;
using System;

#endregion

namespace RENSATIX.Entites
{
    public partial class Parametre
    {
        /// <summary>
        /// PARAMÈTRES DES COMPTABILITÉS PAR USAGER
        /// </summary>
        public partial class Comptabilite
        {


            /// <summary>
            /// INDIQUE COMMENT S'EFFECTUE L'IMPACT AU GL
            /// TRAFNERT / IMMÉDIAT
            /// </summary>
            public enum ImpactAuGL
            {
                /// <summary>
                /// Par l'option de traitement périodique (transfère au GL)
                /// </summary>
                transfere = 0,
                /// <summary>
                /// Immédiatement lors de l'enregistrement des factures ou des paiements
                /// </summary>
                immediat
            }

            /// <summary>
            /// PARAMÈTRES UNIQUES À CHAQUE UTILISATEUR D'UNE COMPTABILITÉ
            /// </summary>
            public partial class Usager
            {
                #region Parametre Usager Paiement Client

                /// <summary>
                /// Méthode pour mettre à jour les paramètres pour filtrer les clients selon la succursale
                /// </summary>
                /// <param name="valeur"></param>
                public void UpdatePaiementClientFiltrerParSuccursale(bool valeur)
                {
                    // Opens its own connection for this single update and closes it before
                    // returning, so it does not join a transaction held by the caller.
                    using (Connexion c = new Connexion(true))
                    {
                        MySqlCommand commande = c.MySqlCommande;
                        commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdParametreComptabilite;
                        commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
                        // The flag is stored as 0 or 1 in a small integer column rather than as a
                        // boolean.
                        commande.Parameters.Add("@value", MySqlDbType.Int16).Value = Convert.ToInt16(valeur);
                        // Only the row for this accounting and this user is touched; if no such
                        // row exists, nothing is changed and no error is raised.
                        commande.CommandText = "update parametre_comptabilite_usager set pmt_client_filtrer_par_succursale = @value where idparametre_comptabilite = @id and idusager = @idUser;";
                        commande.Connection.Open();
                        commande.ExecuteNonQuery();
                        commande.Connection.Close();
                        commande.Parameters.Clear();
                    }
                }

                #endregion

                #region Parametre Usager Paiement Fournisseur

                #region Filtre Succursale

                /// <summary>
                /// Méthode pour mettre à jour les paramètres pour filtrer les fournisseurs selon la succursale
                /// </summary>
                /// <param name="commande"></param>
                /// <param name="valeur"></param>
                public void UpdatePaiementFournisseurFiltrerParSuccursale(MySqlCommand commande, bool valeur)
                {
                    // The caller owns the command and its connection, which must already be open,
                    // since this method never opens or closes it. This lets the update run inside
                    // the caller's transaction.
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdParametreComptabilite;
                    commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
                    commande.Parameters.Add("@value", MySqlDbType.Int16).Value = Convert.ToInt16(valeur);
                    commande.CommandText = "update parametre_comptabilite_usager set pmt_fournisseur_filtrer_par_succursale = @value where idparametre_comptabilite = @id and idusager = @idUser;";
                    commande.ExecuteNonQuery();
                    // Parameters are cleared so the same command can be reused by the caller
                    // without a duplicate-name error on "@id".
                    commande.Parameters.Clear();
                }

                #endregion

                #endregion

                #region Transferts

                /// <summary>
                /// INDIQUE QUOI TRANSFÉRER VERS LE MODULE COMPTABLE...
                /// </summary>
                public enum TransfererSeulement
                {
                    /// <summary>
                    /// Zero means no restriction, so invoices and payments are both transferred.
                    /// </summary>
                    na = 0,
                    seulementFactures,
                    seulementPaiements
                }

                /// <summary>
                /// INDIQUE SI LE TRANSFERT SE BASE SUR LA DATE D'INSCRIPTION OU LA PÉRIODE COMPTABLE....
                /// </summary>
                public enum TransfereSelon
                {
                    /// <summary>
                    /// SELON LA DATE D'INSCRIPTION.
                    /// </summary>
                    dateInscription = 0,
                    /// <summary>
                    /// SELON LA PÉRIODE COMPTABLE.
                    /// </summary>
                    periode
                }

                #endregion

                #region Écriture

                /// <summary>
                /// INDIQUE COMMENT SERONT GÉNÉRÉ LES ÉCRITURES
                /// </summary>
                public enum EcritureGenere
                {
                    /// <summary>
                    /// Zero is the default summary mode; the numeric values are what the settings
                    /// store, so the order must not change.
                    /// </summary>
                    sommaire = 0,
                    detaille
                }

                #endregion

            }
        }
    }
}
