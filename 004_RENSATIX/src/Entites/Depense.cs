/*
 * Records an expense against a transaction line, on a caller-supplied MySQL command whose
 * connection must be open. Insert stores the row and picks up its new id. The two update methods
 * later attach an accounting entry or a supplier invoice to that id.
 */
using MySqlConnector;
using Qios.DevSuite.Components;
using System;
using System.Data;
using System.Windows.Forms;
using WELMEVEX;

namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        public class Depense
        {
            public int IdDepense { get; set; }
            public int IdLigneTransaction { get; set; }
            public int IdUsager { get; set; }
            public DateTime TimeStamp { get; set; }
            public int? IdFactureFournisseur { get; set; }
            public int? IdEcritureComptable { get; set; }
            public bool EstPaye { get; set; }
            public string NomCartePaiement { get; set; }
            public Depense(int idDepense)
            {
                this.IdDepense = idDepense;
            }
            /// <summary>
            /// Before writing, a 0 in either nullable reference becomes null and a blank card name
            /// becomes null, so these columns never get a 0 or an empty string from here. The first
            /// column is given null, and the id the database assigns is read back into IdDepense,
            /// which the update methods below rely on.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                if (this.IdFactureFournisseur == 0) this.IdFactureFournisseur = default;
                if (this.IdEcritureComptable == 0) this.IdEcritureComptable = default;
                if (string.IsNullOrWhiteSpace(this.NomCartePaiement)) this.NomCartePaiement = null;
                commande.Parameters.Add("@idLigneTransac", DbType.Int32).Value = this.IdLigneTransaction;
                commande.Parameters.Add("@idUser", DbType.Int32).Value = this.IdUsager;
                commande.Parameters.Add("@timestamp", DbType.DateTime).Value = this.TimeStamp;
                commande.Parameters.Add("@idFactFourn", DbType.Int32).Value = this.IdFactureFournisseur;
                commande.Parameters.Add("@idEcriture", DbType.Int32).Value = this.IdEcritureComptable;
                commande.Parameters.Add("@estPaye", DbType.Boolean).Value = this.EstPaye;
                commande.Parameters.Add("@nomCartePaiement", DbType.String).Value = this.NomCartePaiement;
                commande.CommandText = "insert into transactions_depense values(null, @idLigneTransac, @idUser, @timestamp, @idFactFourn, @idEcriture, @estPaye, @nomCartePaiement);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
                this.IdDepense = Convert.ToInt32(commande.LastInsertedId);
            }
            /// <summary>
            /// Sets idecriture_comptable on the row matched by IdDepense, so that id must already
            /// come from Insert or the constructor.
            /// </summary>
            public void UpdateEcritureComptable(MySqlCommand commande, int idEcriture)
            {
                commande.Parameters.Add("@id", DbType.Int32).Value = this.IdDepense;
                commande.Parameters.Add("@idEcri", DbType.Int32).Value = idEcriture;
                commande.CommandText = "update transactions_depense set idecriture_comptable = @idEcri where idtransactions_depense = @id;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            public void UpdateFactureFournisseur(MySqlCommand commande, int idFact)
            {
                commande.Parameters.Add("@id", DbType.Int32).Value = this.IdDepense;
                commande.Parameters.Add("@idEcri", DbType.Int32).Value = idFact;
                commande.CommandText = "update transactions_depense set idfacture_fournisseur = @idEcri where idtransactions_depense = @id;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Adds the public fields Description, Usager, Prix and Selectionner on top of an
            /// expense; Insert does not write any of them.
            /// </summary>
            public class VirtualMode : Depense
            {
                public string Description;
                public string Usager;
                public decimal Prix;
                public bool Selectionner;
                public VirtualMode(int idDepense) : base(idDepense)
                {

                }
            }

        }
    }
}
