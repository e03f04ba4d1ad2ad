/*
 * Maps rows of detail_paiement_fournisseurs to DetailPaiementFournisseur objects and back. Each
 * row ties quantity and cost values to a supplier payment, an order, an order line and a
 * reception. All queries run through one private static ConnexionMySQL: each method sets the
 * command text, sometimes adds named parameters, executes, then calls Fermer. The readers build
 * objects by column position with the ten-argument constructor, so the table's column order is
 * part of the contract. Insert writes a row and then reads max(id) to fill in this object's id.
 * GetNoCommande turns an array of order ids into one comma-separated string of order numbers from
 * the commande table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MySqlConnector;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Every reader in this class expects the columns in this order: 0 id, 1 IdPaiementFournisseur,
    /// 2 QteRecut, 3 CoutUnit, 4 CoutUnitMod, 5 idCommande, 6 idLigneCommande, 7 TransfertAcomba, 8
    /// Confirme, 9 IdReceptionLoc.
    /// </summary>
    public class DetailPaiementFournisseur
    {
        #region ATTRIBUTS
        public int id { get; set; }
        public int IdPaiementFournisseur { get; set; }
        public double QteRecut { get; set; }
        public double CoutUnit { get; set; }
        public double CoutUnitMod { get; set; }

        public int idCommande { get; set; }
        public int idLigneCommande { get; set; }
        /// <summary>
        /// Written as Int32 but read back with GetInt16, so stored values must fit a 16-bit
        /// integer. GetListeDetailspaiementNonTransfere selects only rows where it is 0.
        /// </summary>
        public int TransfertAcomba { get; set; }
        public bool Confirme { get; set; }
        public int IdReceptionLoc { get; set; }

        #endregion

        #region CONSTRUCTEURS
        /// <summary>
        /// IdReceptionLoc is not assigned here and keeps its default of 0, like the other numeric
        /// fields.
        /// </summary>
        public DetailPaiementFournisseur()
        {
            id = 0;
            IdPaiementFournisseur = 0;
            QteRecut = 0;
            CoutUnit = 0;
            CoutUnitMod = 0;
            idCommande = 0;
            idLigneCommande = 0;
            TransfertAcomba = 0;
            Confirme = false;
        }

        public DetailPaiementFournisseur(int id, int IdPaiementFournisseur, double QteRecut, double CoutUnit,double CoutUnitMod,int idCommande,int idLigneCommande, int TransfertAcomba, bool Confirme, int idRecLoc)
        {
            this.id = id;
            this.IdPaiementFournisseur = IdPaiementFournisseur;
            this.QteRecut = QteRecut;
            this.CoutUnit = CoutUnit;
            this.CoutUnitMod = CoutUnitMod;
            this.idCommande = idCommande;
            this.idLigneCommande = idLigneCommande;
            this.TransfertAcomba = TransfertAcomba;
            this.Confirme = Confirme;
            this.IdReceptionLoc = idRecLoc;
        }
        #endregion
        /// <summary>
        /// Private and static, so all methods of the class share this one command. Whatever text
        /// and parameters one call leaves on it are on the same object the next call uses.
        /// </summary>
        private static ConnexionMySQL connexion = new ConnexionMySQL();
        #region METHODES
        #region CRUD



        //Lire un détail de paiement
        public static DetailPaiementFournisseur GetPaiement(int id)
        {
            // The integer id is concatenated directly into the SQL.
            connexion.Commande.CommandText = @"select * from detail_paiement_fournisseurs where id=" + id + ";";

            connexion.Ouvrir();
            MySqlDataReader dr = connexion.ExecuteReader();
            // When no row matches, the loop never runs and this default object with id 0 is
            // returned instead of null, so callers detect absence by testing id. If several rows
            // came back, the last one read would be kept.
            DetailPaiementFournisseur Paiement = new DetailPaiementFournisseur();
            while (dr.Read())
                Paiement = new DetailPaiementFournisseur(
                    dr.GetInt32(0),
                    dr.GetInt32(1),
                    dr.GetDouble(2),
                    dr.GetDouble(3),
                    dr.GetDouble(4),
                    dr.GetInt32(5),
                    dr.GetInt32(6),
                     dr.GetInt16(7),
                    dr.GetBoolean(8),
                    dr.GetInt32(9));
            connexion.Fermer();
            return Paiement;
        }
        //Verifier l'existance
        public static bool IsExisting(int id)
        {
            // Only whether a row can be read matters: the method returns true as soon as one row
            // with this id exists, and false otherwise.
            connexion.Commande.CommandText = @"select id from detail_paiement_fournisseurs where id=" + id + ";";

            connexion.Ouvrir();
            MySqlDataReader dr = connexion.ExecuteReader();
            DetailPaiementFournisseur Paiement = new DetailPaiementFournisseur();
            if (dr.Read())
            {
                connexion.Fermer();
                return true;
            }
            else
            {
                connexion.Fermer();
                return false;
            }


        }
        //Modifier
        public void Update()
        {
            // The parameters are added before CommandText is set, which is fine because they are
            // bound by name only when ExecuteNonQuery runs.
            connexion.Commande.Parameters.Add("@IdPaiementFournisseur", MySqlDbType.Int32).Value = IdPaiementFournisseur;
            connexion.Commande.Parameters.Add("@QteRecut", MySqlDbType.Double).Value = QteRecut;
            connexion.Commande.Parameters.Add("@CoutUnit", MySqlDbType.Double).Value = CoutUnit;
            connexion.Commande.Parameters.Add("@CoutUnitMod", MySqlDbType.Double).Value = CoutUnitMod;
            connexion.Commande.Parameters.Add("@idCommande", MySqlDbType.Int32).Value = idCommande;
            connexion.Commande.Parameters.Add("@idLigneCommande", MySqlDbType.Int32).Value = idLigneCommande;
            connexion.Commande.Parameters.Add("@TransfertAcomba", MySqlDbType.Int32).Value = TransfertAcomba;
            connexion.Commande.Parameters.Add("@Confirme", MySqlDbType.Int32).Value = Confirme;
            connexion.Commande.Parameters.Add("@idRecLoc", MySqlDbType.Int32).Value = IdReceptionLoc;
            // The property QteRecut maps to the column QteRecue, and IdReceptionLoc maps to
            // idreception_loc. The id is appended as a literal in the WHERE clause, so only the
            // row whose id equals this object's id is changed.
            connexion.Commande.CommandText = @"update detail_paiement_fournisseurs set IdPaiementFournisseur=@IdPaiementFournisseur, QteRecue=@QteRecut,CoutUnit=@CoutUnit, CoutUnitMod=@CoutUnitMod,idCommande=@idCommande, idLigneCommande=@idLigneCommande, TransfertAcomba=@TransfertAcomba,Confirme=@Confirme, idreception_loc = @idRecLoc where id = "+ id + ";";
            connexion.ExecuteNonQuery();
            connexion.Fermer();

        }

        //Creer
        public void Insert()
        {
            connexion.Commande.Parameters.Add("@IdPaiementFournisseur", MySqlDbType.Int32).Value = IdPaiementFournisseur;
            connexion.Commande.Parameters.Add("@QteRecut", MySqlDbType.Double).Value = QteRecut;
            connexion.Commande.Parameters.Add("@CoutUnit", MySqlDbType.Double).Value = CoutUnit;
            connexion.Commande.Parameters.Add("@CoutUnitMod", MySqlDbType.Double).Value = CoutUnitMod;
            connexion.Commande.Parameters.Add("@idCommande", MySqlDbType.Int32).Value = idCommande;
            connexion.Commande.Parameters.Add("@idLigneCommande", MySqlDbType.Int32).Value = idLigneCommande;
            connexion.Commande.Parameters.Add("@TransfertAcomba", MySqlDbType.Int32).Value = TransfertAcomba;
            connexion.Commande.Parameters.Add("@Confirme", MySqlDbType.Int32).Value = Confirme;
            connexion.Commande.Parameters.Add("@idRecLoc", MySqlDbType.Int32).Value = IdReceptionLoc;
            // Values are positional with null in the first column, so the ten columns must stay in
            // this order.
            connexion.Commande.CommandText = @"INSERT INTO detail_paiement_fournisseurs VALUES (null,@IdPaiementFournisseur, @QteRecut,@CoutUnit,@CoutUnitMod,@idCommande, @idLigneCommande, @TransfertAcomba, @Confirme, @idRecLoc);";
            connexion.ExecuteNonQuery();
            connexion.Fermer();
            // After the insert, max(id) is read and cast to int to fill this.id, so the object can
            // then be passed to Update or Delete with its database id.
            connexion.Commande.CommandText = @"select max(id) from detail_paiement_fournisseurs;";
            connexion.Ouvrir();
            this.id = (int)connexion.Commande.ExecuteScalar();
            connexion.Fermer();
        }
        //Delete
        public static void Delete(int id)
        {
            // Deleting an id that does not exist affects no row, and this code raises nothing in
            // that case.
            connexion.Ouvrir();
            connexion.Commande.CommandText = @"delete from detail_paiement_fournisseurs where id = " + id + ";";
            connexion.ExecuteNonQuery();
            connexion.Fermer();
        }
        #endregion

        //lire tous les paiements
        public static List<DetailPaiementFournisseur> GetListeDetailspaiement_fournisseur()
        {
            // Returns every row of the table. The list is never null and is empty when the table
            // is empty.
            connexion.Commande.CommandText = @"select * from detail_paiement_fournisseurs;";

            connexion.Ouvrir();
            MySqlDataReader dr = connexion.ExecuteReader();
            List<DetailPaiementFournisseur> liste = new List<DetailPaiementFournisseur>();
            while (dr.Read())
                liste.Add(new DetailPaiementFournisseur(
                    dr.GetInt32(0),
                     dr.GetInt32(1),
                    dr.GetDouble(2),
                    dr.GetDouble(3),
                    dr.GetDouble(4),
                    dr.GetInt32(5),
                    dr.GetInt32(6),
                     dr.GetInt16(7),
                    dr.GetBoolean(8),
                    dr.GetInt32(9)));

            connexion.Fermer();
            return liste;
        }
        //lire paiements non transférés
        public static List<DetailPaiementFournisseur> GetListeDetailspaiementNonTransfere()
        {
            // Rows with any nonzero TransfertAcomba are excluded.
            connexion.Commande.CommandText = @"select * from detail_paiement_fournisseurs where TransfertAcomba=0;";

            connexion.Ouvrir();
            MySqlDataReader dr = connexion.ExecuteReader();
            List<DetailPaiementFournisseur> liste = new List<DetailPaiementFournisseur>();
            while (dr.Read())
                liste.Add(new DetailPaiementFournisseur(
                    dr.GetInt32(0),
                     dr.GetInt32(1),
                    dr.GetDouble(2),
                    dr.GetDouble(3),
                    dr.GetDouble(4),
                    dr.GetInt32(5),
                    dr.GetInt32(6),
                     dr.GetInt16(7),
                    dr.GetBoolean(8),
                    dr.GetInt32(9)));

            connexion.Fermer();
            return liste;
        }

        //lire details paiement par id
        public static List<DetailPaiementFournisseur> GetListeDetailspaiementParIdPaiement(int idPaiementFournisseur)
        {
            // Returns every row for one IdPaiementFournisseur, or an empty list when none match.
            connexion.Commande.CommandText = @"select * from detail_paiement_fournisseurs where IdPaiementFournisseur=" + idPaiementFournisseur + ";";

            connexion.Ouvrir();
            MySqlDataReader dr = connexion.ExecuteReader();
            List<DetailPaiementFournisseur> liste = new List<DetailPaiementFournisseur>();
            while (dr.Read())
                liste.Add(new DetailPaiementFournisseur(
                    dr.GetInt32(0),
                     dr.GetInt32(1),
                    dr.GetDouble(2),
                    dr.GetDouble(3),
                    dr.GetDouble(4),
                    dr.GetInt32(5),
                    dr.GetInt32(6),
                     dr.GetInt16(7),
                    dr.GetBoolean(8),
                    dr.GetInt32(9)));

            connexion.Fermer();
            return liste;
        }


        /// <summary>
        /// Dates are compared on their date part only, because .Date on the C# side and date() in
        /// SQL both drop the time. For example, a du at 10:00 and an au at 08:00 on a later day
        /// still include invoices from any time on both of those days. noFourn is matched with
        /// LIKE, so % and _ inside it act as wildcards, while a value without them matches that
        /// exact supplier number.
        /// </summary>
        public static List<DetailPaiementFournisseur> GetLstDtlPaiementParPeriodeEtFourn(DateTime du, DateTime au, string noFourn)
        {

            connexion.Commande.Parameters.Add("@du", MySqlDbType.Date).Value = du.Date;
            connexion.Commande.Parameters.Add("@au", MySqlDbType.Date).Value = au.Date;
            connexion.Commande.Parameters.Add("@fourn", MySqlDbType.String).Value = noFourn;

            // The date and supplier filters sit in the JOIN condition, which returns the same rows
            // an inner join with a WHERE clause would. dtl.* keeps only the detail columns, so the
            // positional reads below still line up.
            connexion.Commande.CommandText = @"select dtl.* from detail_paiement_fournisseurs as dtl join paiement_fournisseur as p on p.id = dtl.idpaiementfournisseur and date(p.date_facture) >= date(@du) and date(p.date_facture) <= date(@au) and p.no_fournisseur like @fourn;";
            
            connexion.Ouvrir();
            MySqlDataReader dr = connexion.ExecuteReader();
            List<DetailPaiementFournisseur> liste = new List<DetailPaiementFournisseur>();
            while (dr.Read())
            {
                liste.Add(new DetailPaiementFournisseur(
               dr.GetInt32(0),
                dr.GetInt32(1),
               dr.GetDouble(2),
               dr.GetDouble(3),
               dr.GetDouble(4),
               dr.GetInt32(5),
               dr.GetInt32(6),
                dr.GetInt16(7),
               dr.GetBoolean(8),
               dr.GetInt32(9)));
            }
          
            connexion.Fermer();
            // Unlike the other readers, this one calls ViderParametres after Fermer, once the
            // three named parameters it added have been used.
            connexion.ViderParametres();
            return liste;
        }




        /// <summary>
        /// Builds an OR chain of id tests. For ids {4, 9} the statement ends in "where id = 4 or id
        /// = 9 ", and group_concat joins the matching nocommande values with ", ". When nothing
        /// matches, group_concat yields NULL and ifnull turns that into an empty string.
        /// </summary>
        public static string GetNoCommande(int[] lstIdCommande)
        {
            connexion.Commande.CommandText = @"select ifnull(group_concat(nocommande separator ', '), '') from commande where ";

            // first decides whether the next piece is the opening "id =" test or an "or id ="
            // continuation.
            bool first = true;
            foreach (int id  in lstIdCommande)
            {

                if (first)
                {
                    connexion.Commande.CommandText += "id = " + id + " ";
                    first = false;
                }
                else
                    connexion.Commande.CommandText += "or id = " + id + " ";
                
            }
  

            // The aggregate query returns a single row, so only one Read is checked. string.Empty
            // is returned if no row comes back.
            MySqlDataReader dr = connexion.ExecuteReader();
            string lstNoCommande = string.Empty;
            if (dr.Read())
            {
                lstNoCommande = dr.GetString(0);
            }
            connexion.Fermer();
            return lstNoCommande;
        }



        #endregion
    }
}
