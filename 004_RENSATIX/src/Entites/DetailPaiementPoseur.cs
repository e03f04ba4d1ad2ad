/*
 * Maps rows of the detail_paiement_poseur table to objects and back; each row ties an amount paid
 * to an installer payment, a transaction, one of its sale lines and a product. Insert, Update,
 * AttribuerIdApresCreation and Delete each set up the command, open the connection, run one
 * statement and close it again. All of them use one static connection that is shared by every
 * object and every static reader. An object built with the parameterless constructor still has id
 * 0 after Insert, so AttribuerIdApresCreation must run before Update or Delete can reach the new
 * row. The static readers fill either the stored ids or, for printing, a set of public
 * presentation fields that come from joins.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace RENSATIX.Entites
{
    public class DetailPaiementPoseur
    {
        /// <summary>
        /// Primary key, exposed read-only. Only the id constructor, the readers below and
        /// AttribuerIdApresCreation set it.
        /// </summary>
        private int idDetailPaiementPoseur;
        private int idPaiementPoseur;
        private int idTransaction;
        private int idLigneTransaction;
        private int idProduit;
        private double montantPaye;

        /// <summary>
        /// Shared by every instance and every static method in the class. Insert, Update and
        /// AttribuerIdApresCreation end with ViderParametres after adding their parameters to its
        /// command.
        /// </summary>
        private static ConnexionMySQL connexion = new ConnexionMySQL();

        public int IdDetailPaiementPoseur { get => idDetailPaiementPoseur; }
        public int IdPaiementPoseur { get => idPaiementPoseur; set => idPaiementPoseur = value; }
        public int IdTransaction { get => idTransaction; set => idTransaction = value; }
        public int IdLigneTransaction { get => idLigneTransaction; set => idLigneTransaction = value; }
        public int IdProduit { get => idProduit; set => idProduit = value; }
        public double MontantPaye { get => montantPaye; set => montantPaye = value; }


        //Présentation
        public int IdPoseur;
        /// <summary>
        /// These fields are filled only through the full constructor used by
        /// GetLstDtlPourImpression. The exception is IdPoseur, which
        /// GetDetailPaiementParIdtransacEtIdLigneTransac also sets. Insert and Update write none of
        /// them.
        /// </summary>
        public int Reference;
        public int Ligne;
        public string Description;
        public string Poseur;
        public string RBQ;
        public string FacturePoseur;
        public DateTime DateFacturePoseur;
        /// <summary>
        /// Line cost, computed as quantity sold times unit cost, with a null quantity or cost
        /// counted as 0 and the result cast to two decimals. For example, 3 × 12.50 gives 37.50.
        /// </summary>
        public decimal Cout;


        #region Constructeurs

        /// <summary>
        /// Builds a print row. The key stays 0 and the payment, transaction and product ids stay
        /// unset. Among the persisted fields, only the amount and the sale line id are stored.
        /// </summary>
        public DetailPaiementPoseur(int reference, int ligne, string descrip, string poseur, string rbq, string fact, DateTime date, double mtn, decimal cout, int idPoseur, int idLigneTransaction) {
            Reference = reference;
            Ligne = ligne;
            Description = descrip;
            Poseur = poseur;
            RBQ = rbq;
            FacturePoseur = fact;
            DateFacturePoseur = date;
            montantPaye = mtn;
            Cout = cout;
            this.IdPoseur = idPoseur;
            this.idLigneTransaction = idLigneTransaction;
        }

        /// <summary>
        /// Leaves every id at 0, so callers must set the ids through the properties before Insert.
        /// </summary>
        public DetailPaiementPoseur() {
        }
        /// <summary>
        /// Used by the readers to set the primary key, which is otherwise read-only.
        /// </summary>
        public DetailPaiementPoseur(int idDetailPaiementPoseur)
        {
            this.idDetailPaiementPoseur = idDetailPaiementPoseur;
        }
        #endregion

        public void Insert()
        {
            // Parameters and command text are both set before Ouvrir, so the connection stays open
            // only for the single statement.
            connexion.Commande.Parameters.Add("@idPaiementPoseur", MySqlDbType.Int32).Value = this.idPaiementPoseur;
            connexion.Commande.Parameters.Add("@idTransaction", MySqlDbType.Int32).Value = this.idTransaction;
            connexion.Commande.Parameters.Add("@ligneBv", MySqlDbType.Int32).Value = this.idLigneTransaction;
            connexion.Commande.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = this.idProduit;
            connexion.Commande.Parameters.Add("@montantPaye", MySqlDbType.Double).Value = this.montantPaye;

            // The values are positional. The first column gets null, and the other five must stay
            // in the table's column order, which is the order the readers read back at ordinals 1
            // to 5. The key of the new row is not read back here.
            connexion.Commande.CommandText = "insert into detail_paiement_poseur values(null, @idPaiementPoseur, @idTransaction, @ligneBv, @idProduit, @montantPaye);";

            connexion.Ouvrir();
            connexion.ExecuteNonQuery();
            connexion.Fermer();
            connexion.ViderParametres();
        }

        public void Update()
        {
            connexion.Commande.Parameters.Add("@idPaiementPoseur", MySqlDbType.Int32).Value = this.idPaiementPoseur;
            connexion.Commande.Parameters.Add("@idTransaction", MySqlDbType.Int32).Value = this.idTransaction;
            connexion.Commande.Parameters.Add("@ligneBv", MySqlDbType.Int32).Value = this.idLigneTransaction;
            connexion.Commande.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = this.idProduit;
            connexion.Commande.Parameters.Add("@montantPaye", MySqlDbType.Double).Value = this.montantPaye;

            // The key is appended to the text rather than passed as a parameter. The object must
            // carry the id of an existing row, taken from a reader or from
            // AttribuerIdApresCreation; otherwise the statement targets id 0.
            connexion.Commande.CommandText = "update detail_paiement_poseur set idpaiement_poseur = @idPaiementPoseur, idtransaction = @idTransaction, idlignetransaction = @ligneBv, idproduit = @idProduit, montant_paye = @montantPaye where iddetail_paiement_poseur = " + this.idDetailPaiementPoseur + ";";

            connexion.Ouvrir();
            connexion.ExecuteNonQuery();
            connexion.Fermer();
            connexion.ViderParametres();
        }

        /// <summary>
        /// Recovers the key of a row that Insert has just written, matching on the payment and sale
        /// line that the object still holds.
        /// </summary>
        public void AttribuerIdApresCreation()
        {
            // Takes the largest id among rows of this installer payment and sale line, so an
            // insert by another user in between does not change it.
            connexion.Commande.Parameters.Add("@idPaiementPoseur", MySqlDbType.Int32).Value = this.idPaiementPoseur;
            connexion.Commande.Parameters.Add("@ligneBv", MySqlDbType.Int32).Value = this.idLigneTransaction;
            connexion.Commande.CommandText = "select max(iddetail_paiement_poseur) from detail_paiement_poseur where idpaiement_poseur = @idPaiementPoseur and idlignetransaction = @ligneBv;";
            connexion.Ouvrir();
            // The cast to int throws when no such row exists, because max returns null there.
            this.idDetailPaiementPoseur = (int)connexion.Commande.ExecuteScalar();
            connexion.Fermer();
            connexion.ViderParametres();
        }

        public void Delete()
        {
            // Removes the one row with this object's key, which is concatenated into the text. No
            // parameters are added here.
            connexion.Commande.CommandText = "delete from detail_paiement_poseur where iddetail_paiement_poseur = " + this.idDetailPaiementPoseur;
            connexion.Ouvrir();
            connexion.ExecuteNonQuery();
            connexion.Fermer();
        }

        #region Accès aux données

        /// <summary>
        /// Returns an empty list when the payment has no details.
        /// </summary>
        public static List<DetailPaiementPoseur> GetLstDetailPaiementParIdPaiement(int idPaiement)
        {
            connexion.Commande.CommandText = "select * from detail_paiement_poseur where idpaiement_poseur = " + idPaiement + ";";
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();

            List<DetailPaiementPoseur> lstDtl = new List<DetailPaiementPoseur>();
            while (reader.Read())
            {
                // Ordinals 0 to 5 assume the table's column order: key, payment, transaction, sale
                // line, product, amount. This is the same order Insert writes.
                DetailPaiementPoseur dtlPaiementPoseur = new DetailPaiementPoseur(reader.GetInt32(0));
                dtlPaiementPoseur.idPaiementPoseur = reader.GetInt32(1);
                dtlPaiementPoseur.idTransaction = reader.GetInt32(2);
                dtlPaiementPoseur.idLigneTransaction = reader.GetInt32(3);
                dtlPaiementPoseur.idProduit = reader.GetInt32(4);
                dtlPaiementPoseur.montantPaye = reader.GetDouble(5);

                lstDtl.Add(dtlPaiementPoseur);
            }
            connexion.Fermer();
            return lstDtl;
        }

        /// <summary>
        /// Returns null rather than throwing when no row has that key. The connection is closed on
        /// both branches.
        /// </summary>
        public static DetailPaiementPoseur GetDetailPaiementParId(int idDetailPaiement)
        {
            connexion.Commande.CommandText = "select * from detail_paiement_poseur where iddetail_paiement_poseur = " + idDetailPaiement + ";";
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();

            if (reader.Read())
            {
                DetailPaiementPoseur dtlPaiementPoseur = new DetailPaiementPoseur(reader.GetInt32(0));
                dtlPaiementPoseur.idPaiementPoseur = reader.GetInt32(1);
                dtlPaiementPoseur.idTransaction = reader.GetInt32(2);
                dtlPaiementPoseur.idLigneTransaction = reader.GetInt32(3);
                dtlPaiementPoseur.idProduit = reader.GetInt32(4);
                dtlPaiementPoseur.montantPaye = reader.GetDouble(5);

                connexion.Fermer();
                return dtlPaiementPoseur;
            }
            else
            {
                connexion.Fermer();
                return null;
            }
        }

        /// <summary>
        /// The argument order is sale line first, transaction second. The join to paiement_poseur
        /// adds the installer id as column 6, and it leaves out details whose payment row is
        /// missing.
        /// </summary>
        public static List<DetailPaiementPoseur> GetDetailPaiementParIdtransacEtIdLigneTransac(int idLigneTransac, int idTransaction)
        {
            connexion.Commande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
            connexion.Commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;

            connexion.Commande.CommandText = "select dtl.*, p.idposeur from detail_paiement_poseur as dtl join paiement_poseur as p on p.idpaiement_poseur = dtl.idpaiement_poseur where idlignetransaction = @idLigneTransac and idtransaction = @idTransac;";
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();

            List<DetailPaiementPoseur> lstDtl = new List<DetailPaiementPoseur>();
            while (reader.Read())
            {
                DetailPaiementPoseur dtlPaiementPoseur = new DetailPaiementPoseur(reader.GetInt32(0));
                dtlPaiementPoseur.idPaiementPoseur = reader.GetInt32(1);
                dtlPaiementPoseur.idTransaction = reader.GetInt32(2);
                dtlPaiementPoseur.idLigneTransaction = reader.GetInt32(3);
                dtlPaiementPoseur.idProduit = reader.GetInt32(4);
                dtlPaiementPoseur.montantPaye = reader.GetDouble(5);
                dtlPaiementPoseur.IdPoseur = reader.GetInt32(6);

                lstDtl.Add(dtlPaiementPoseur);
            }
            connexion.Fermer();
            return lstDtl;
        }

        /// <summary>
        /// Reads the whole table without a filter, using the same column mapping as the other
        /// readers.
        /// </summary>
        public static List<DetailPaiementPoseur> GetLstDetailPaiement()
        {
            connexion.Commande.CommandText = "select * from detail_paiement_poseur;";
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();

            List<DetailPaiementPoseur> lstDtl = new List<DetailPaiementPoseur>();
            while (reader.Read())
            {
                DetailPaiementPoseur dtlPaiementPoseur = new DetailPaiementPoseur(reader.GetInt32(0));
                dtlPaiementPoseur.idPaiementPoseur = reader.GetInt32(1);
                dtlPaiementPoseur.idTransaction = reader.GetInt32(2);
                dtlPaiementPoseur.idLigneTransaction = reader.GetInt32(3);
                dtlPaiementPoseur.idProduit = reader.GetInt32(4);
                dtlPaiementPoseur.montantPaye = reader.GetDouble(5);

                lstDtl.Add(dtlPaiementPoseur);
            }
            connexion.Fermer();
            return lstDtl;
        }

        /// <summary>
        /// Returns 0 when no row has that key, which is the same value a row that paid nothing
        /// would give.
        /// </summary>
        public static double GetMtnPaye(int idDtlPaiement)
        {
            connexion.Commande.CommandText = "select montant_paye from detail_paiement_poseur where iddetail_paiement_poseur = " + idDtlPaiement + ";";
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();
            double mtn = 0;

            if (reader.Read())
                mtn = reader.GetDouble(0);

            connexion.Fermer();
            return mtn;
        }

        public static string GetReferenceTransac(int[] lstIdTransac)
        {
            // Joins the references of the given transactions with ", ". For ids {4, 7} the
            // condition becomes "idtransactions = 4 or idtransactions = 7". When nothing matches,
            // group_concat returns null, and ifnull turns it into an empty string.
            connexion.Commande.CommandText = "select ifnull(group_concat(reference separator ', '), '') from transactions where ";
            bool premiereFois = true;

            foreach (int id in lstIdTransac)
            {
                // The first id is written without the leading "or", and every later id adds one.
                if (premiereFois)
                {
                    connexion.Commande.CommandText += "idtransactions = " + id + " ";
                    premiereFois = false;
                    continue;
                }

                connexion.Commande.CommandText += "or idtransactions = " + id + " ";
            }

            MySqlDataReader reader = connexion.ExecuteReader();

            string references = string.Empty;
            if (reader.Read())
                references = reader.GetString(0);

            connexion.Fermer();
            return references;
        }

        public static List<DetailPaiementPoseur> GetLstDtlPourImpression(List<int> lstIdLigneTransacSelectionnee)
        {
            // Returns one print row per detail. The inner joins drop any detail whose transaction,
            // sale line, payment or supplier row is missing. The installer label joins the sort
            // key (or else the number) and the display name (or else the name) with " | ". For
            // example, no sort key, number X and display name Y give "X | Y".
            connexion.Commande.CommandText = "select t.reference, dtlTransac.ligne, ifnull(dtlTransac.description, ''), concat(ifnull(fs.cle_tri, fs.numero), ' | ', ifnull(fs.nom_affichage, fs.nom)), fs.numero_rbq, p.facture_poseur, p.date_facture, dtl.montant_paye, cast(ifnull(dtlTransac.qte_vendue, 0) * ifnull(dtlTransac.cout, 0) as decimal(10, 2)), fs.idfournisseur, dtl.idlignetransaction from detail_paiement_poseur as dtl join transactions as t on t.idtransactions = dtl.idtransaction join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idlignetransaction join paiement_poseur as p on p.idpaiement_poseur = dtl.idpaiement_poseur join fournisseur_s as fs on fs.idfournisseur = p.idposeur where ";

            bool premiereFois = true;
            foreach (int idLigneTransac in lstIdLigneTransacSelectionnee)
            {
                if (premiereFois)
                {
                    // Builds the same "or" chain as GetReferenceTransac, but on the sale line id
                    // of each detail.
                    connexion.Commande.CommandText += string.Format("dtl.idlignetransaction = {0} ", idLigneTransac);
                    premiereFois = false;
                    continue;
                }

                connexion.Commande.CommandText += string.Format("or dtl.idlignetransaction = {0} ", idLigneTransac);
            }
            // Rows come out in sale line order, whatever the order of the ids passed in.
            connexion.Commande.CommandText += "order by dtlTransac.ligne;";

            MySqlDataReader reader = connexion.ExecuteReader();

            List<DetailPaiementPoseur> lstDetailPaiement = new List<DetailPaiementPoseur>();
            while (reader.Read())
            {
                // The eleven columns map in order to the presentation constructor. The description
                // is wrapped in ifnull, so it reads as an empty string rather than null.
                lstDetailPaiement.Add(new DetailPaiementPoseur(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetString(3), reader.GetString(4),
                    reader.GetString(5), reader.GetDateTime(6), reader.GetDouble(7), reader.GetDecimal(8), reader.GetInt32(9), reader.GetInt32(10)));
            }

            connexion.Fermer();
            return lstDetailPaiement;
        }

        #endregion
    }
}
