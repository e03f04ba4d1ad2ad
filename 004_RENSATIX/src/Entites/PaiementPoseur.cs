/*
 * Maps rows of the paiement_poseur MySQL table to objects and back. Properties hold the row's
 * columns. Instance methods insert, update or flag the current row, and static methods read rows
 * back into new instances. Every method uses one static ConnexionMySQL shared by all instances, in
 * a fixed order: add parameters to its Commande, set CommandText, open, execute, close, and clear
 * the parameters so the next statement starts with an empty list. Writes send values by position
 * and reads take columns by ordinal 0 to 13, so both depend on the table's column order.
 */
using System;
using System.Collections.Generic;
using MySqlConnector;

namespace RENSATIX.Entites
{
    internal class PaiementPoseur
    {
        /// <summary>
        /// Table key with no public setter. It stays 0 on an object from the parameterless
        /// constructor until AttribuerIdApresCreation or one of the static readers sets it.
        /// </summary>
        private int idPaiementPoseur;
        private int idPoseur;
        private string facturePoseur;
        private string commentaire;
        private string taxe1Abr;
        private string taxe2Abr;
        private string ajustement;
        private DateTime dateFacture;
        private double sousTotal;
        private double escompte;
        private double taxe1;
        private double taxe2;
        /// <summary>
        /// Held as a boolean here but stored as a 0/1 Int16 column; the readers turn any nonzero
        /// stored value into true.
        /// </summary>
        private bool transfereAcomba;
        /// <summary>
        /// Written to the column named exclure; GetLstPaiementNonTransfere leaves out rows where it
        /// is set.
        /// </summary>
        private bool exclue;
        /// <summary>
        /// Static, so one command object and its parameter list are shared by every instance and
        /// every static call. Parameters left on it by one method would be sent with the next
        /// statement, which is why the writers end with ViderParametres.
        /// </summary>
        private static ConnexionMySQL connexion = new ConnexionMySQL();

        public int IdPaiementPoseur
        {
            get { return idPaiementPoseur; }
        }

        public int IdPoseur
        {
            get { return idPoseur; }
            set { idPoseur = value; }
        }

        public string FacturePoseur
        {
            get { return facturePoseur; }
            set { facturePoseur = value; }
        }
         
        public string Commentaire
        {
            get { return commentaire; }
            set { commentaire = value; }
        }

        public string Taxe1Abr
        {
            get { return taxe1Abr; }
            set { taxe1Abr = value; }
        }

        public string Taxe2Abr
        {
            get { return taxe2Abr; }
            set { taxe2Abr = value; }
        }

        public DateTime DateFacture
        {
            get { return dateFacture; }
            set { dateFacture = value; }
        }

        public double SousTotal
        {
            get { return sousTotal; }
            set { sousTotal = value; }
        }

        public double Escompte
        {
            get { return escompte; }
            set { escompte = value; }
        }

        public double Taxe1
        {
            get { return taxe1; }
            set { taxe1 = value; }
        }

        public double Taxe2
        {
            get { return taxe2; }
            set { taxe2 = value; }
        }

        public bool TransfereAcomba
        {
            get { return transfereAcomba; }
            set { transfereAcomba = value; }
        }

        /// <summary>
        /// None of the database methods in this class read or write it, so it only carries whatever
        /// a caller assigns.
        /// </summary>
        public string DateFormate { get; set; }

        public string Ajustement
        {
            get { return ajustement; }
            set { ajustement = value; }
        }

        public bool Exclue
        {
            get { return exclue; }
            set { exclue = value; }
        }   

        public PaiementPoseur() { }

        /// <summary>
        /// Used by the static readers, which then fill every other field straight from the row.
        /// </summary>
        public PaiementPoseur(int idPaiementPoseur)
        { 
            this.idPaiementPoseur = idPaiementPoseur; 
        }

        /// <summary>
        /// Adds a new row but does not change idPaiementPoseur, so Update or Transferer on the same
        /// instance need AttribuerIdApresCreation first.
        /// </summary>
        public void Insert()
        {
            connexion.Commande.Parameters.Add("@idPoseur", MySqlDbType.Int32).Value = idPoseur;
            connexion.Commande.Parameters.Add("@facturePoseur", MySqlDbType.String).Value = facturePoseur;
            connexion.Commande.Parameters.Add("@commentaire", MySqlDbType.String).Value = commentaire;
            // .Date drops the time part; for example, a value at 14:30 is sent as 00:00 of the
            // same day.
            connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = dateFacture.Date;
            connexion.Commande.Parameters.Add("@sousTotal", MySqlDbType.Double).Value = sousTotal;
            connexion.Commande.Parameters.Add("@escompte", MySqlDbType.Double).Value = escompte;
            connexion.Commande.Parameters.Add("@taxe1", MySqlDbType.Double).Value = taxe1;
            connexion.Commande.Parameters.Add("@taxe2", MySqlDbType.Double).Value = taxe2;
            // Convert.ToInt16 maps true to 1 and false to 0 for the Int16 column; exclue is
            // handled the same way below.
            connexion.Commande.Parameters.Add("@transfere", MySqlDbType.Int16).Value = Convert.ToInt16(transfereAcomba);
            connexion.Commande.Parameters.Add("@taxe1Abr", MySqlDbType.String).Value = taxe1Abr;
            connexion.Commande.Parameters.Add("@taxe2Abr", MySqlDbType.String).Value = taxe2Abr;
            connexion.Commande.Parameters.Add("@ajustement", MySqlDbType.String).Value = ajustement;
            connexion.Commande.Parameters.Add("@exclue", MySqlDbType.Int16).Value = Convert.ToInt16(exclue);

            // With no column list, values bind by position. The null lets the database assign the
            // key, and the rest must stay in the table's column order, the same order the readers
            // use by ordinal: date at 3, transfere at 8, commentaire at 9 and exclue at 13.
            connexion.Commande.CommandText = "insert into paiement_poseur values" +
                                "(null, @idPoseur, @facturePoseur, @date, @sousTotal, @escompte, @taxe1, @taxe2, @transfere, @commentaire, @taxe1Abr, @taxe2Abr, @ajustement, @exclue);";

            // Fermer and ViderParametres run only if ExecuteNonQuery returns; if it throws, the
            // parameters added above stay on the shared command.
            connexion.Ouvrir();
            connexion.ExecuteNonQuery();
            connexion.Fermer();
            connexion.ViderParametres();
        }

        /// <summary>
        /// Overwrites every column except the key, on the row whose key equals idPaiementPoseur. An
        /// instance still holding 0 from the parameterless constructor only matches a row whose key
        /// is 0.
        /// </summary>
        public void Update()
        {
            connexion.Commande.Parameters.Add("@idPoseur", MySqlDbType.Int32).Value = idPoseur;
            connexion.Commande.Parameters.Add("@facturePoseur", MySqlDbType.String).Value = facturePoseur;
            connexion.Commande.Parameters.Add("@commentaire", MySqlDbType.String).Value = commentaire;
            connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = dateFacture.Date;
            connexion.Commande.Parameters.Add("@sousTotal", MySqlDbType.Double).Value = sousTotal;
            connexion.Commande.Parameters.Add("@escompte", MySqlDbType.Double).Value = escompte;
            connexion.Commande.Parameters.Add("@taxe1", MySqlDbType.Double).Value = taxe1;
            connexion.Commande.Parameters.Add("@taxe2", MySqlDbType.Double).Value = taxe2;
            connexion.Commande.Parameters.Add("@transfere", MySqlDbType.Int16).Value = Convert.ToInt16(transfereAcomba);
            connexion.Commande.Parameters.Add("@taxe1Abr", MySqlDbType.String).Value = taxe1Abr;
            connexion.Commande.Parameters.Add("@taxe2Abr", MySqlDbType.String).Value = taxe2Abr;
            connexion.Commande.Parameters.Add("@ajustement", MySqlDbType.String).Value = ajustement;
            connexion.Commande.Parameters.Add("@exclue", MySqlDbType.Int16).Value = Convert.ToInt16(exclue);

            // The field exclue goes to the column exclure here. The key is appended to the text as
            // a number, while the other values go through the parameters added above.
            connexion.Commande.CommandText = "update paiement_poseur set idposeur = @idPoseur, facture_poseur = @facturePoseur, " +
                                "date_facture = @date, sous_total = @sousTotal, escompte = @escompte, taxe1 = @taxe1, taxe2 = @taxe2, transfere_acomba = @transfere, " +
                                "commentaire = @commentaire, taxe1Abr = @taxe1Abr, taxe2Abr = @taxe2Abr, ajustement = @ajustement, exclure = @exclue " +
                                "where idpaiement_poseur = " + idPaiementPoseur + ";";

            connexion.Ouvrir();
            connexion.ExecuteNonQuery();
            connexion.Fermer();
            connexion.ViderParametres();
        }

        /// <summary>
        /// Takes the largest key among rows with this instance's installer and invoice number. If
        /// no such row exists the query returns nothing and the int cast fails.
        /// </summary>
        public void AttribuerIdApresCreation()
        {
            // Meant to follow Insert. When several rows share the same installer and invoice
            // number, sorting keys descending and keeping one row picks the highest key.
            connexion.Commande.Parameters.Add("@idPoseur", MySqlDbType.Int32).Value = idPoseur;
            connexion.Commande.Parameters.Add("@facturePoseur", MySqlDbType.String).Value = facturePoseur;
            connexion.Commande.CommandText = "select idpaiement_poseur from paiement_poseur where idposeur = @idPoseur and facture_poseur = @facturePoseur " +
                                "order by idpaiement_poseur desc limit 1;";
            connexion.Ouvrir();
            // The unboxing cast also needs the scalar to arrive as a boxed Int32; a key column
            // read as another numeric type fails here too.
            idPaiementPoseur = (int)connexion.Commande.ExecuteScalar();
            connexion.Fermer();
            connexion.ViderParametres();
        }

        /// <summary>
        /// Sets only the transfer flag in the database, then mirrors it in the field. Because the
        /// field is set after ExecuteNonQuery, a failing statement leaves it false. No parameters
        /// are added, so none are cleared.
        /// </summary>
        public void Transferer()
        {
            connexion.Commande.CommandText = "update paiement_poseur set transfere_acomba = 1 where idpaiement_poseur = " + idPaiementPoseur + ";";
            connexion.Ouvrir();
            connexion.ExecuteNonQuery();
            connexion.Fermer();
            transfereAcomba = true;
        }

        /// <summary>
        /// Returns the first matching row, or null if none matches. The invoice number is compared
        /// with LIKE, so % and _ inside noFacture act as wildcards; for example, "A%" matches any
        /// invoice starting with A for that installer.
        /// </summary>
        public static PaiementPoseur GetPaiementPoseurParNoFactureEtIdPoseur(string noFacture, int idPoseur)
        {
            connexion.Commande.Parameters.Add("@noFacture", MySqlDbType.String).Value = noFacture;
            connexion.Commande.CommandText = "select * from paiement_poseur where facture_poseur like @noFacture and idposeur = " + idPoseur + ";";
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();

            // Only one row is read; any further matches are ignored.
            if (reader.Read())
            {
                // Ordinals follow the insert statement's column order. GetString and GetDateTime
                // need non-null values, so a NULL in a column such as commentaire throws here.
                PaiementPoseur p = new PaiementPoseur(reader.GetInt32(0)); 
                p.idPoseur = reader.GetInt32(1);
                p.facturePoseur = reader.GetString(2);
                p.dateFacture = reader.GetDateTime(3);
                p.sousTotal = reader.GetDouble(4);
                p.escompte = reader.GetDouble(5);
                p.taxe1 = reader.GetDouble(6);
                p.taxe2 = reader.GetDouble(7);
                // Any nonzero Int16 becomes true; for example, 1 gives true and 0 gives false.
                p.transfereAcomba = Convert.ToBoolean(reader.GetInt16(8));
                p.commentaire = reader.GetString(9);
                p.taxe1Abr = reader.GetString(10);
                p.taxe2Abr = reader.GetString(11);
                p.ajustement = reader.GetString(12);
                p.exclue = Convert.ToBoolean(reader.GetInt16(13));
                
                // Both branches close and clear the @noFacture parameter before returning, so the
                // shared command starts empty for the next call.
                connexion.Fermer();
                connexion.ViderParametres();
                return p;
            }
            else
            {
                connexion.Fermer();
                connexion.ViderParametres();
                return null;
            }
        }

        /// <summary>
        /// Looks up one row by key with the same column mapping, returning null when no row has
        /// that key. It adds no parameters, so it only closes.
        /// </summary>
        public static PaiementPoseur GetPaiementParId(int idPaiement)
        {
            connexion.Commande.CommandText = "select * from paiement_poseur where idpaiement_poseur = " + idPaiement + ";";
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();

            if (reader.Read())
            {
                PaiementPoseur p = new PaiementPoseur(reader.GetInt32(0));
                p.idPoseur = reader.GetInt32(1);
                p.facturePoseur = reader.GetString(2);
                p.dateFacture = reader.GetDateTime(3);
                p.sousTotal = reader.GetDouble(4);
                p.escompte = reader.GetDouble(5);
                p.taxe1 = reader.GetDouble(6);
                p.taxe2 = reader.GetDouble(7);
                p.transfereAcomba = Convert.ToBoolean(reader.GetInt16(8));
                p.commentaire = reader.GetString(9);
                p.taxe1Abr = reader.GetString(10);
                p.taxe2Abr = reader.GetString(11);
                p.ajustement = reader.GetString(12);
                p.exclue = Convert.ToBoolean(reader.GetInt16(13));

                connexion.Fermer();
                return p;
            }
            else
            {
                connexion.Fermer();
                return null;
            }
        }

        /// <summary>
        /// Returns every row for one installer. The list is empty rather than null when the
        /// installer has none.
        /// </summary>
        public static List<PaiementPoseur> GetLstPaiementParIdPoseur(int idPoseur)
        {
            connexion.Commande.CommandText = "select * from paiement_poseur where idposeur = " + idPoseur + ";";
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();

            List<PaiementPoseur> lst = new List<PaiementPoseur>();

            while (reader.Read())
            {
                PaiementPoseur p = new PaiementPoseur(reader.GetInt32(0));
                p.idPoseur = reader.GetInt32(1);
                p.facturePoseur = reader.GetString(2);
                p.dateFacture = reader.GetDateTime(3);
                p.sousTotal = reader.GetDouble(4);
                p.escompte = reader.GetDouble(5);
                p.taxe1 = reader.GetDouble(6);
                p.taxe2 = reader.GetDouble(7);
                p.transfereAcomba = Convert.ToBoolean(reader.GetInt16(8));
                p.commentaire = reader.GetString(9);
                p.taxe1Abr = reader.GetString(10);
                p.taxe2Abr = reader.GetString(11);
                p.ajustement = reader.GetString(12);
                p.exclue = Convert.ToBoolean(reader.GetInt16(13));

                lst.Add(p);
            }

            connexion.Fermer();
            return lst;
        }

        /// <summary>
        /// Reads the whole table in one pass; an empty table gives an empty list.
        /// </summary>
        public static List<PaiementPoseur> GetLstPaiement()
        {
            connexion.Commande.CommandText = "select * from paiement_poseur;";
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();

            List<PaiementPoseur> lst = new List<PaiementPoseur>();

            while (reader.Read())
            {
                PaiementPoseur p = new PaiementPoseur(reader.GetInt32(0));
                p.idPoseur = reader.GetInt32(1);
                p.facturePoseur = reader.GetString(2);
                p.dateFacture = reader.GetDateTime(3);
                p.sousTotal = reader.GetDouble(4);
                p.escompte = reader.GetDouble(5);
                p.taxe1 = reader.GetDouble(6);
                p.taxe2 = reader.GetDouble(7);
                p.transfereAcomba = Convert.ToBoolean(reader.GetInt16(8));
                p.commentaire = reader.GetString(9);
                p.taxe1Abr = reader.GetString(10);
                p.taxe2Abr = reader.GetString(11);
                p.ajustement = reader.GetString(12);
                p.exclue = Convert.ToBoolean(reader.GetInt16(13));

                lst.Add(p);
            }

            connexion.Fermer();
            return lst;
        }

        public static List<PaiementPoseur> GetLstPaiementNonTransfere()
        {
            // A row is returned only if it is not yet transferred, not excluded and has a positive
            // subtotal. A row with sous_total 0 or below is left out even when neither flag is
            // set.
            connexion.Commande.CommandText = "select p.* from paiement_poseur as p where p.transfere_acomba = 0 and p.exclure = 0 and p.sous_total > 0;";
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();

            List<PaiementPoseur> lst = new List<PaiementPoseur>();

            while (reader.Read())
            {
                PaiementPoseur p = new PaiementPoseur(reader.GetInt32(0));
                p.idPoseur = reader.GetInt32(1);
                p.facturePoseur = reader.GetString(2);
                p.dateFacture = reader.GetDateTime(3);
                p.sousTotal = reader.GetDouble(4);
                p.escompte = reader.GetDouble(5);
                p.taxe1 = reader.GetDouble(6);
                p.taxe2 = reader.GetDouble(7);
                p.transfereAcomba = Convert.ToBoolean(reader.GetInt16(8));
                p.commentaire = reader.GetString(9);
                p.taxe1Abr = reader.GetString(10);
                p.taxe2Abr = reader.GetString(11);
                p.ajustement = reader.GetString(12);
                p.exclue = Convert.ToBoolean(reader.GetInt16(13));

                lst.Add(p);
            }

            connexion.Fermer();
            return lst;
        }

        //Pour empêcher les doublantes
        public static bool Exist(int idPoseur, string noFacture)
        {
            // True when at least one row has this installer and exactly this invoice number.
            // Unlike GetPaiementPoseurParNoFactureEtIdPoseur, the comparison uses =, so % or _ in
            // noFacture are matched as plain characters.
            connexion.Commande.Parameters.Add("@idPoseur", MySqlDbType.Int32).Value = idPoseur;
            connexion.Commande.Parameters.Add("@noFact", MySqlDbType.String).Value = noFacture;

            connexion.Commande.CommandText = "select idpaiement_poseur from paiement_poseur where idposeur = @idposeur and facture_poseur = @noFact;";

            MySqlDataReader reader = connexion.ExecuteReader();

            // HasRows answers without reading any row, so the selected key value is never used.
            bool val = reader.HasRows;

            // Clears both parameters so they are not sent again with the next statement on the
            // shared command.
            connexion.Fermer();
            connexion.ViderParametres();

            return val;
        }  
    }
}
