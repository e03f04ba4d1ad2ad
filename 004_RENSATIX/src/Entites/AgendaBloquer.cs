/*
 * Keeps blocked-agenda periods in MySQL: a date range, a comment, four comment flags and four
 * suspend flags per row in agenda_bloquer, plus links to delivery modes in agenda_bloquer_ml.
 * Insert, Update, Delete and GetLstAgendaBloquerComplet each open their own Connexion inside a
 * using block. InsertML, DeleteModeLivraison, GetLstAgendaBloquer and Bloquer share one static
 * ConnexionMySQL instead. A block must be inserted before its mode links are added, because
 * InsertML reads the IdAgendaBloquer that Insert sets. Bloquer answers whether a given mode is
 * blocked on a given day.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using RENSATIX.Entites;
namespace RENSATIX.Entites
{
    public class AgendaBloquer
    {
        /// <summary>
        /// Tells apart the two kinds of rows that GetLstAgendaBloquer returns. The numbering
        /// matters: the query's Type column is cast straight to this enum, so 0 is agenda and 1 is
        /// modelivraison.
        /// </summary>
        public enum TypeLigne
        {
            agenda,
            modelivraison
        }

        public int IdAgendaBloquer { get; set; }

        public DateTime Du { get; set; }

        public DateTime Au { get; set; }

        public string Commentaire { get; set; }

        public bool CommentaireInstallation { get; set; }

        public bool CommentaireLivraison { get; set; }

        public bool CommentaireCueillette { get; set; }

        public bool CommentaireRendezVous { get; set; }

        public bool SuspendreInstallation { get; set; }

        public bool SuspendreLivraison { get; set; }

        public bool SuspendreCueillette { get; set; }

        public bool SuspendreRendezVous { get; set; }
        

        /// <summary>
        /// These three mode fields are filled only by GetLstAgendaBloquer. On agenda rows they hold
        /// empty strings and 0. DeleteModeLivraison uses IdModeLivraison, so it expects an object
        /// taken from a modelivraison row.
        /// </summary>
        public string ModeLivraisonFr;
        public string ModeLivraisonAn;
        public int IdModeLivraison;

        public string StatutAgenda { get; set; }
        public string TypeAgenda { get; set; }

        public TypeLigne TypeDeLigne;

        /// <summary>
        /// Sets only the id, the dates and the comment. Every flag starts false until the caller or
        /// a reader sets it.
        /// </summary>
        public AgendaBloquer(int idAgenda, DateTime du, DateTime au, string comment)
        {
            IdAgendaBloquer = idAgenda;
            Du = du;
            Au = au;
            Commentaire = comment;
        }

        /// <summary>
        /// One connection object shared by every instance and by the static methods. Whatever its
        /// Commande holds carries over from one of those calls to the next.
        /// </summary>
        private static ConnexionMySQL connexion = new ConnexionMySQL();
        /// <summary>
        /// The VALUES list is positional. Null in the first column leaves the key to the database,
        /// and the columns after it must stay in this order. Only the date part of Du and Au is
        /// sent. Afterwards IdAgendaBloquer holds the new row's key, which InsertML then needs.
        /// </summary>
        public void Insert(string database = null, string address = null)
        {
            using (Connexion connexion = new Connexion(database, address))
            {
                MySqlCommand cmd = connexion.MySqlCommande;
                cmd.Parameters.Add("@du", MySqlDbType.Date).Value = Du.Date;
                cmd.Parameters.Add("@au", MySqlDbType.Date).Value = Au.Date;
                cmd.Parameters.Add("@comment", MySqlDbType.String).Value = Commentaire;
                cmd.Parameters.Add("@cIns", MySqlDbType.Int16).Value = Convert.ToBoolean(CommentaireInstallation);
                cmd.Parameters.Add("@cLiv", MySqlDbType.Int16).Value = Convert.ToBoolean(CommentaireLivraison);
                cmd.Parameters.Add("@cCuei", MySqlDbType.Int16).Value = Convert.ToBoolean(CommentaireCueillette);
                cmd.Parameters.Add("@cRv", MySqlDbType.Int16).Value = Convert.ToBoolean(CommentaireRendezVous);
                cmd.Parameters.Add("@sIns", MySqlDbType.Int16).Value = Convert.ToBoolean(SuspendreInstallation);
                cmd.Parameters.Add("@sLiv", MySqlDbType.Int16).Value = Convert.ToBoolean(SuspendreLivraison);
                cmd.Parameters.Add("@sCuei", MySqlDbType.Int16).Value = Convert.ToBoolean(SuspendreCueillette);
                cmd.Parameters.Add("@sRv", MySqlDbType.Int16).Value = Convert.ToBoolean(SuspendreRendezVous);
                cmd.CommandText = "insert into agenda_bloquer values(null, @du, @au, @comment, @cIns, @cLiv, @cCuei, @cRv, @sIns, @sLiv, @sCuei, @sRv);";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
                IdAgendaBloquer = (int)cmd.LastInsertedId;
            }
        }

        /// <summary>
        /// Links this block to a delivery mode. It uses the current IdAgendaBloquer, so it must
        /// come after Insert or after loading an existing block.
        /// </summary>
        public void InsertML(int idModeLivraison)
        {
            connexion.Commande.Parameters.Add("@idMl", MySqlDbType.Int32).Value = idModeLivraison;
            connexion.Commande.Parameters.Add("@idAgenda", MySqlDbType.Int32).Value = IdAgendaBloquer;
            connexion.Commande.CommandText = "insert into agenda_bloquer_ml values(@idAgenda, @idMl);";
            connexion.ExecuteNonQuery();
        }

        public void Delete(string database = null, string address = null)
        {
            using (Connexion connexion = new Connexion(database, address))
            {
                MySqlCommand cmd = connexion.MySqlCommande;
                cmd.Parameters.Add("@idAgenda", MySqlDbType.Int32).Value = IdAgendaBloquer;
                cmd.CommandText = "delete from agenda_bloquer where idagenda_bloquer = @idAgenda; delete from agenda_bloquer_ml where idagenda_bloquer = @idAgenda;";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Removes a single mode link and leaves the block and its other links in place.
        /// </summary>
        public void DeleteModeLivraison()
        {

            connexion.Commande.Parameters.Add("@idMl", MySqlDbType.Int32).Value = IdModeLivraison;
            connexion.Commande.Parameters.Add("@idAgenda", MySqlDbType.Int32).Value = IdAgendaBloquer;
            connexion.Commande.CommandText = "delete from agenda_bloquer_ml where idagenda_bloquer = @idAgenda and idmode_livraison = @idMl;";
            connexion.ExecuteNonQuery();
        }

        /// <summary>
        /// Rewrites every column of the block except its key. The agenda_bloquer_ml links are not
        /// changed here.
        /// </summary>
        public void Update(string database = null, string address = null )
        {
            using (Connexion connexion = new Connexion(database, address))
            {
                MySqlCommand cmd = connexion.MySqlCommande;
                cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = IdAgendaBloquer;
                cmd.Parameters.Add("@du", MySqlDbType.Date).Value = Du.Date;
                cmd.Parameters.Add("@au", MySqlDbType.Date).Value = Au.Date;
                cmd.Parameters.Add("@comment", MySqlDbType.String).Value = Commentaire;
                cmd.Parameters.Add("@cIns", MySqlDbType.Int16).Value = Convert.ToBoolean(CommentaireInstallation);
                cmd.Parameters.Add("@cLiv", MySqlDbType.Int16).Value = Convert.ToBoolean(CommentaireLivraison);
                cmd.Parameters.Add("@cCuei", MySqlDbType.Int16).Value = Convert.ToBoolean(CommentaireCueillette);
                cmd.Parameters.Add("@cRv", MySqlDbType.Int16).Value = Convert.ToBoolean(CommentaireRendezVous);
                cmd.Parameters.Add("@sIns", MySqlDbType.Int16).Value = Convert.ToBoolean(SuspendreInstallation);
                cmd.Parameters.Add("@sLiv", MySqlDbType.Int16).Value = Convert.ToBoolean(SuspendreLivraison);
                cmd.Parameters.Add("@sCuei", MySqlDbType.Int16).Value = Convert.ToBoolean(SuspendreCueillette);
                cmd.Parameters.Add("@sRv", MySqlDbType.Int16).Value = Convert.ToBoolean(SuspendreRendezVous);
                cmd.CommandText = "update agenda_bloquer set du = @du, au = @au, commentaire = @comment, commentaire_installation = @cIns, commentaire_livraison = @cLiv, commentaire_cueillette = @cCuei, commentaire_rendez_vous = @cRv, suspendre_installation = @sIns, suspendre_livraison = @sLiv, suspendre_cueillette = @sCuei, suspendre_rendez_vous = @sRv where idagenda_bloquer = @id;";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Merges the blocks and their mode links into one list by reading every column by
        /// position. Blocks come from the first select with Type 0. Links come from the second
        /// select with Type 1, a placeholder Du, the block's Au, and the French and English mode
        /// names. Sorting by Au, then IdAgenda, then Type keeps each block directly before its own
        /// links. For example, block 7 with modes 2 and 5 reads as agenda 7, then ml 7/2, then ml
        /// 7/5 in whatever order the database returns those two. The Suspendre flags are not read
        /// here.
        /// </summary>
        public static List<AgendaBloquer> GetLstAgendaBloquer()
        {
            connexion.Commande.CommandText = "select a.idagenda_bloquer IdAgenda, 0, a.du, a.au Au, '', '', a.commentaire, a.commentaire_installation, a.commentaire_livraison, a.commentaire_cueillette, a.commentaire_rendez_vous, 0 Type from agenda_bloquer as a " +
                                                                "union all " +
                                                                "select dtl.idagenda_bloquer IdAgenda, dtl.idmode_livraison, \'0001-01-01\', a.au Au, ml.francais, ml.anglais, '', 0, 0, 0, 0, 1 Type from agenda_bloquer_ml as dtl " +
                                                                "join mode_livraison as ml on ml.idmode_livraison = dtl.idmode_livraison join agenda_bloquer as a on a.idagenda_bloquer = dtl.idagenda_bloquer " +
                                                                "order by Au desc, IdAgenda desc, Type;";
            MySqlDataReader row = connexion.ExecuteReader();
            List<AgendaBloquer> lstAgenda = new List<AgendaBloquer>();

            while(row.Read())
            {
                // Column 6 is null-checked; the mode-name columns 4 and 5 are not, because the
                // union always gives them a string.
                AgendaBloquer a = new AgendaBloquer(row.GetInt32(0), row.GetDateTime(2), row.GetDateTime(3), row.IsDBNull(6) ? "" : row.GetString(6));
                a.IdModeLivraison = row.GetInt32(1);
                a.ModeLivraisonFr = row.GetString(4);
                a.ModeLivraisonAn = row.GetString(5);
                a.CommentaireInstallation = Convert.ToBoolean(row.GetInt16(7));
                a.CommentaireLivraison = Convert.ToBoolean(row.GetInt16(8));
                a.CommentaireCueillette = Convert.ToBoolean(row.GetInt16(9));
                a.CommentaireRendezVous = Convert.ToBoolean(row.GetInt16(10));
                // Casts the Type column directly to TypeLigne, which relies on the enum values
                // matching 0 and 1.
                a.TypeDeLigne = (TypeLigne)row.GetInt16(11);

                lstAgenda.Add(a);
            }

            connexion.Fermer();

            return lstAgenda;
        }

        /// <summary>
        /// Returns true when at least one block whose range covers the date, both ends included, is
        /// linked to the given mode. For example, a block from day 3 to day 5 linked to mode 2
        /// blocks mode 2 on days 3, 4 and 5, but not mode 4. Only whether a row exists matters, not
        /// how many.
        /// </summary>
        public static bool Bloquer(DateTime date, int mode)
        {
            connexion.Commande.Parameters.Add("@mode", MySqlDbType.Int32).Value = mode;
            connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
            connexion.Commande.CommandText = "select dtl.idmode_livraison from agenda_bloquer as a join agenda_bloquer_ml as dtl on dtl.idagenda_bloquer = a.idagenda_bloquer and dtl.idmode_livraison = @mode where date(@date) >= date(a.du) and date(@date) <= date(a.au);";
            MySqlDataReader row = connexion.ExecuteReader();
            bool result = row.HasRows;

            connexion.Fermer();
            return result;
        }

        /// <summary>
        /// Returns every block that overlaps the window: the block ends on or after datedebut and
        /// starts on or before datefin. A block from day 1 to day 4 overlaps a window from day 4 to
        /// day 9, while one ending on day 3 does not. The newest starts come first.
        /// </summary>
        public static List<AgendaBloquer> GetLstAgendaBloquerComplet(DateTime datedebut, DateTime datefin, string database = null, string address = null)
        {
            List<AgendaBloquer> lstAgenda = new List<AgendaBloquer>();
            using (Connexion connexion = new Connexion(database, address))
            {
                MySqlCommand cmd = connexion.MySqlCommande;
                cmd.Parameters.Add("@datestart", MySqlDbType.Date).Value = datedebut.Date;
                cmd.Parameters.Add("@dateend", MySqlDbType.Date).Value = datefin.Date;
                cmd.CommandText = "select ab.* from agenda_bloquer as ab where (date(@datestart) <= date(ab.au) and date(ab.du) <= date(@dateend)) order by ab.du desc, ab.idagenda_bloquer desc;";
                cmd.Connection.Open();
                MySqlDataReader dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    // The columns of ab.* are read by position, so this relies on the table order
                    // used by Insert: id, du, au, commentaire, four comment flags, then four
                    // suspend flags.
                    AgendaBloquer a = new AgendaBloquer(dr.GetInt32(0), dr.GetDateTime(1), dr.GetDateTime(2), dr.IsDBNull(3) ? "" : dr.GetString(3));

                    a.CommentaireInstallation = Convert.ToBoolean(dr.GetInt16(4));
                    a.CommentaireLivraison = Convert.ToBoolean(dr.GetInt16(5));
                    a.CommentaireCueillette = Convert.ToBoolean(dr.GetInt16(6));
                    a.CommentaireRendezVous = Convert.ToBoolean(dr.GetInt16(7));
                    a.SuspendreInstallation = Convert.ToBoolean(dr.GetInt16(8));
                    a.SuspendreLivraison = Convert.ToBoolean(dr.GetInt16(9));
                    a.SuspendreCueillette = Convert.ToBoolean(dr.GetInt16(10));
                    a.SuspendreRendezVous = Convert.ToBoolean(dr.GetInt16(11));

                    lstAgenda.Add(a);
                }

                dr.Close();
                cmd.Connection.Close();
                cmd.Parameters.Clear();

            }
                // The list is returned even when no row matches, so an empty result is a list with
                // no items rather than null.
                return lstAgenda;
        }
    }
}
