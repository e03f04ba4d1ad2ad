/*
 * Reads stored signature strings for a transaction from MySQL. Livraison returns one entry per
 * signed delivery of the transaction, with its delivery number. Cueillette returns the single
 * pickup signature, or null when there is none. Both static readers share one connexion object, so
 * each one adds its @idTransac parameter, sets the command text and executes it. A finally block
 * then closes the connexion and clears the parameters, so the next query starts with an empty
 * parameter list.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Text;

namespace RENSATIX.Entites
{
    public class Signature
    {
        /// <summary>
        /// Shared by the static readers of both nested classes; the command and its parameters live
        /// here, so queries run one after another and each one clears its parameters when it
        /// finishes.
        /// </summary>
        private static ConnexionMySQL connexion = new ConnexionMySQL();
        public class Livraison
        {
            private int idLivraison;
            private string base30;
            public string NumeroLivraison;

            #region Accesseurs

            public int IdLivraison
            {
                get { return this.idLivraison; }
            }

            public string Base30
            {
                get { return this.base30; }
            }

            #endregion

            /// <summary>
            /// Constructeur
            /// </summary>
            public Livraison(int idLiv, string base30)
            {
                this.idLivraison = idLiv;
                this.base30 = base30;
            }

            /// <summary>
            /// Joins transaction to livraisons to signature_livraison. A transaction with no signed
            /// delivery gives an empty list, and a delivery with two signature rows gives two
            /// entries.
            /// </summary>
            public static List<Livraison> GetLstSignatureParIdTransac(int idTransac)
            {
                connexion.Commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                connexion.Commande.CommandText = "select s.*, l.numero from transaction as t join livraisons as l on l.idtransaction = t.id join signature_livraison as s on s.idlivraison = l.idlivraisons where t.id = @idTransac;";

                try
                {
                    MySqlDataReader dr = connexion.ExecuteReader();

                    List<Livraison> lstSignatures = new List<Livraison>();

                    while(dr.Read())
                    {
                        // Columns are read by position: indexes 0 and 1 come from s.*, and index 2
                        // is the l.numero column added after them.
                        Livraison signature = new Livraison(dr.GetInt32(0), dr.GetString(1));
                        signature.NumeroLivraison = dr.GetString(2);

                        lstSignatures.Add(signature);
                    }

                    return lstSignatures;
                }
                finally
                {
                    // Runs whether reading succeeds or throws, so the @idTransac added above never
                    // carries into the next command on the shared connexion.
                    connexion.Fermer();
                    connexion.ViderParametres();
                }
            }
        }

        public class Cueillette
        {
            private int idTransaction;
            private string base30;
            public string NumeroLivraison;

            #region Accesseurs

            public int IdTransaction
            {
                get { return this.idTransaction; }
            }

            public string Base30
            {
                get { return this.base30; }
            }

            #endregion

            /// <summary>
            /// Constructeur
            /// </summary>
            public Cueillette(int idTransac, string base30)
            {
                this.idTransaction = idTransac;
                this.base30 = base30;
            }

            public static Cueillette GetSignature(int idTransac)
            {
                connexion.Commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                connexion.Commande.CommandText = "select * from signature_cueillette where idtransaction = @idTransac;";

                try
                {
                    MySqlDataReader dr = connexion.ExecuteReader();

                    Cueillette signature = null;

                    // Only the first matching row is used; with no row the result stays null, so
                    // callers must check for it.
                    if (dr.Read()) signature = new Cueillette(dr.GetInt32(0), dr.GetString(1));

                    return signature;
                }
                finally
                {
                    connexion.Fermer();
                    connexion.ViderParametres();
                }
            }
        }
    }
}
