/*
 * Reads routing, delivery-address, transport-provision and product data from MySQL through a
 * MySqlCommand the caller supplies, and turns each result row into entity objects by column
 * position. Every query method follows the same sequence on that shared command: add its
 * parameters, set CommandText, run ExecuteReader, map the rows, dispose the reader, then clear the
 * parameters. Disposing the reader frees the connection for the next query. Clearing the
 * parameters lets the caller pass the same command to the next method without a name such as
 * @idFourn being added twice. Because the mapping is positional, the column order of each table
 * selected with * must match the indexes read here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MySqlConnector;
using RENSATIX.Entites;
using System.Windows.Forms;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class Transfert
        {
            #region LISTE

            /// <summary>
            /// Retourne la liste des routages par date et usager, si aucun usager => idusager = -1
            /// </summary>
            /// <param name="commande"></param>
            /// <param name="date"></param>
            /// <param name="idusager"></param>
            /// <returns></returns>
            public List<RENSATIX.Entites.Transfert.Routage> GetLstRoutageParDateEtUsager(MySqlCommand commande, DateTime date, int idusager)
            {
                // Strips the time part and sends a DATE parameter. The query compares it to
                // date(date_routage), so a routage recorded at 14:30 and one recorded at 08:05 on
                // that day both match.
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;

                // An idusager of 0 or less adds neither this parameter nor the filter appended
                // below, so the routages of every user for the date come back. The parameter and
                // the filter text must stay under the same condition so that the query never names
                // a parameter that was not added.
                if (idusager > 0)
                    commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = idusager;

                // The trailing space lets the user filter be appended directly. Columns 0 to 2
                // come from tr.* and the full name is read at index 3, which lines up only while
                // transfert_routage has exactly three columns.
                commande.CommandText = "select tr.*, concat(u.prenom, ' ', u.nom) from transfert_routage as tr join usager as u on u.id = tr.idusager where date(date_routage) = @date ";

                if (idusager > 0)
                    commande.CommandText += " and idusager = @idusager;";

                MySqlDataReader reader = commande.ExecuteReader();
                List<RENSATIX.Entites.Transfert.Routage> LstRouge = new List<RENSATIX.Entites.Transfert.Routage>();

                while (reader.Read())
                {
                    // Columns 0, 1 and 2 go to the Routage constructor in that order, as an int, a
                    // date and an int.
                    Entites.Transfert.Routage nRoutage = new RENSATIX.Entites.Transfert.Routage(reader.GetInt32(0), reader.GetDateTime(1), reader.GetInt32(2));
                    // MySQL's concat yields NULL if prenom or nom is NULL, and GetString on a NULL
                    // value throws, so both name parts must be filled.
                    nRoutage.NomUsager = reader.GetString(3);
                    LstRouge.Add(nRoutage);
                }

                // The reader is disposed before another command can run on the same connection,
                // since a connection serves one open reader at a time. The parameters are cleared
                // afterwards so @date is not added twice on the next call.
                reader.Dispose();
                commande.Parameters.Clear();

                return LstRouge;
            }

            /// <summary>
            /// Retourne une liste des usagers qui ont des routages actifs
            /// </summary>
            /// <param name="commande"></param>
            /// <param name="actif"></param>
            /// <returns></returns>
            public List<RENSATIX.Entites.Transfert.Routage> GetLstUsagerRoutage(MySqlCommand commande, bool actif = true)
            {
                // The alias Nom exists so the order by appended below can sort on the full name.
                commande.CommandText = "select tr.*, concat(u.prenom, ' ', u.nom) Nom from transfert_routage as tr join usager as u on u.id = tr.idusager ";

                // The filter is on the user's actif flag, not on the routage. With actif false,
                // routages of inactive users are included too.
                if (actif)
                    commande.CommandText += " where u.actif = 1 ";

                // Grouping on tr.idusager yields one row per user, so each user appears once. The
                // query does not specify which of that user's routages supplies the id and date
                // placed in the Routage.
                commande.CommandText += " group by tr.idusager order by Nom;";

                MySqlDataReader reader = commande.ExecuteReader();
                List<RENSATIX.Entites.Transfert.Routage> LstRouge = new List<RENSATIX.Entites.Transfert.Routage>();

                while (reader.Read())
                {
                    Entites.Transfert.Routage nRoutage = new RENSATIX.Entites.Transfert.Routage(reader.GetInt32(0), reader.GetDateTime(1), reader.GetInt32(2));
                    // Sorting happens in SQL on the mixed-case name; upper-casing here only
                    // changes the text that is kept.
                    nRoutage.NomUsager = reader.GetString(3).ToUpper();
                    LstRouge.Add(nRoutage);
                }

                reader.Dispose();
                // This method adds no parameter, so the clear only keeps the command's state the
                // same as after the other methods.
                commande.Parameters.Clear();

                return LstRouge;
            }

            /// <summary>
            /// Retourne la liste des routages par date et usager, si aucun usager => idusager = -1, qui n'ont pas de détail réceptionné (table de verification pour tablette)
            /// </summary>
            /// <param name="commande"></param>
            /// <param name="date"></param>
            /// <param name="idusager"></param>
            /// <returns></returns>
            public List<RENSATIX.Entites.Transfert.Routage> GetLstRoutageNonReceptionneParDateEtUsager(MySqlCommand commande, DateTime date, int idusager)
            {
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                // As in the other date lookup, an idusager of -1 (or 0) keeps the routages of
                // every user for that date.
                commande.Parameters.Add("@idusager", MySqlDbType.Int32).Value = idusager;
                // The left join keeps routages with no detail row (trd.idroutage is null) as well
                // as those with at least one detail whose receptionne is 0, and group by
                // tr.idroutage returns each such routage once. For example, a routage with three
                // details of which one is unreceived is returned once, one whose three details are
                // all received is dropped, and one with no detail is returned. Here @idusager is
                // always bound, and the <= 0 test in SQL replaces the C# condition used by the
                // first lookup.
                commande.CommandText = "select tr.* from transfert_routage as tr left join transfert_routage_detail as trd on trd.idroutage = tr.idroutage where date(date_routage) = @date and (@idusager <= 0 or idusager = @idusager) and (trd.idroutage is null or trd.receptionne = 0) group by tr.idroutage;";

                MySqlDataReader reader = commande.ExecuteReader();
                List<RENSATIX.Entites.Transfert.Routage> LstRouge = new List<RENSATIX.Entites.Transfert.Routage>();

                while (reader.Read())
                {
                    // Only tr.* is selected, so NomUsager is not set on these routages.
                    Entites.Transfert.Routage nRoutage = new RENSATIX.Entites.Transfert.Routage(reader.GetInt32(0), reader.GetDateTime(1), reader.GetInt32(2));
                    LstRouge.Add(nRoutage);
                }

                reader.Dispose();
                commande.Parameters.Clear();

                return LstRouge;
            }

            #endregion

            #region EXISTE

            /// <summary>
            /// Retourne True si il y a un détail transfert non réceptionné avec le idtransfert
            /// </summary>
            /// <param name="commande"></param>
            /// <param name="idtransfert"></param>
            /// <returns></returns>
            public bool RoutageDtlNonReceptionneExisteParIdTransfert(MySqlCommand commande, int idtransfert)
            {
                commande.Parameters.Add("@idtransfert", MySqlDbType.Int32).Value = idtransfert;
                // limit 1 stops at the first matching detail, and one row is enough to answer
                // true. No row means that every detail of that transfer is received or that none
                // exists.
                commande.CommandText = "select trd.idtransfert from transfert_routage_detail as trd where trd.idtransfert = @idtransfert and trd.receptionne = 0 limit 1;";

                MySqlDataReader reader = commande.ExecuteReader();
                bool existe = false;

                if (reader.Read())
                    existe = true;

                reader.Dispose();
                commande.Parameters.Clear();

                return existe;
            }

            /// <summary>
            /// Retourne True si il y a un détail routage avec le idlignetransaction et la idlivraison
            /// </summary>
            /// <param name="commande"></param>
            /// <param name="idlignetransaction"></param>
            /// <param name="idlivraison"></param>
            /// <returns></returns>
            public bool RoutageDtlExisteParLigneTransactionEtLivraison(MySqlCommand commande, int idlignetransaction, int idlivraison)
            {
                commande.Parameters.Add("@idlignetransaction", MySqlDbType.Int32).Value = idlignetransaction;
                commande.Parameters.Add("@idlivraison", MySqlDbType.Int32).Value = idlivraison;
                // Both ids must match on the same detail row; a detail matching only one of them
                // does not count.
                commande.CommandText = "select trd.idtransfert from transfert_routage_detail as trd where trd.idlignetransaction = @idlignetransaction and trd.idlivraison = @idlivraison limit 1;";

                MySqlDataReader reader = commande.ExecuteReader();
                bool existe = false;

                if (reader.Read())
                    existe = true;

                reader.Dispose();
                commande.Parameters.Clear();

                return existe;
            }

            /// <summary>
            /// Retourne True si il y a un détail transfert avec le iddetailtransfert
            /// </summary>
            /// <param name="commande"></param>
            /// <param name="iddetailtransfert"></param>
            /// <returns></returns>
            public bool RoutageDtlExisteParIdDtlTransfert(MySqlCommand commande, int iddetailtransfert)
            {
                commande.Parameters.Add("@iddetailtransfert", MySqlDbType.Int32).Value = iddetailtransfert;
                // Matches on idtransfert_detail rather than idtransfert, with no limit. HasRows
                // answers without reading any row.
                commande.CommandText = "select trd.idtransfert from transfert_routage_detail as trd where trd.idtransfert_detail = @iddetailtransfert;";

                MySqlDataReader reader = commande.ExecuteReader();
                bool existe = reader.HasRows;
                reader.Dispose();
                commande.Parameters.Clear();

                return existe;
            }

            #endregion
        }

        /// <summary>
        /// Reads delivery addresses from adresse_livraison. Its three readers share the same
        /// positional mapping of columns 0 to 4, so a change to that table's column order must be
        /// applied to each of them.
        /// </summary>
        public class AdresseLivraison
        {
            public AdresseLivraison()
            {
            }

            /// <summary>
            /// Retourne la liste des adresses de livraison.
            /// </summary>
            /// <param name="commande"></param>
            /// <returns></returns>
            public List<Parametre.AdresseLivraison> GetLstAdrLivraison(MySqlCommand commande)
            {
                // There is no order by, so the list follows whatever order MySQL returns.
                commande.CommandText = "select * from adresse_livraison;";

                MySqlDataReader reader = commande.ExecuteReader();
                List<Parametre.AdresseLivraison> LstAdrLiv = new List<Parametre.AdresseLivraison>();

                while (reader.Read())
                {
                    // Columns 1 to 3 may be NULL and map to a null string instead of throwing;
                    // column 0, the id, is read without a check and must hold a value.
                    string adresse = null;
                    if (!reader.IsDBNull(1))
                        adresse = reader.GetString(1);

                    string pays = null;
                    if (!reader.IsDBNull(2))
                        pays = reader.GetString(2);

                    string code_postal = null;
                    if (!reader.IsDBNull(3))
                        code_postal = reader.GetString(3);

                    bool? Defaut = null;
                    if (!reader.IsDBNull(4))
                        Defaut = Convert.ToBoolean(reader.GetInt16(4));

                    LstAdrLiv.Add(new Parametre.AdresseLivraison(reader.GetInt32(0), adresse, pays, code_postal, Defaut));
                }

                reader.Dispose();
                commande.Parameters.Clear();

                return LstAdrLiv;
            }

            /// <summary>
            /// Retourne une adresses de livraison par le id. 
            /// </summary>
            /// <param name="commande"></param>
            /// <param name="idAdr"></param>
            /// <returns></returns>
            public Parametre.AdresseLivraison GetAdrLivraison(MySqlCommand commande, int idAdr)
            {
                commande.Parameters.Add("@idAdr", MySqlDbType.Int32).Value = idAdr;
                commande.CommandText = "select * from adresse_livraison where idadresse_livraison = @idAdr;";

                MySqlDataReader reader = commande.ExecuteReader();
                Parametre.AdresseLivraison Adr = null;

                // The loop overwrites Adr on each row, so if several rows matched, the last one
                // read would be returned. With no row the method returns null.
                while (reader.Read())
                {
                    string adresse = null;
                    if (!reader.IsDBNull(1))
                        adresse = reader.GetString(1);

                    string pays = null;
                    if (!reader.IsDBNull(2))
                        pays = reader.GetString(2);

                    string code_postal = null;
                    if (!reader.IsDBNull(3))
                        code_postal = reader.GetString(3);

                    bool? Defaut = null;
                    if (!reader.IsDBNull(4))
                        Defaut = Convert.ToBoolean(reader.GetInt16(4));

                    Adr = new Parametre.AdresseLivraison(reader.GetInt32(0), adresse, pays, code_postal, Defaut);
                }

                reader.Dispose();
                commande.Parameters.Clear();

                return Adr;
            }

            /// <summary>
            /// Retourne l'adresse de livraison par défaut.
            /// </summary>
            /// <param name="commande"></param>
            /// <returns></returns>
            public Parametre.AdresseLivraison GetAdrLivraisonParDefaut(MySqlCommand commande)
            {
                // default is a reserved word in MySQL, hence the backticks.
                commande.CommandText = "select * from adresse_livraison where `default` = 1;";

                MySqlDataReader reader = commande.ExecuteReader();
                Parametre.AdresseLivraison Adr = null;

                // If more than one address is flagged as default, the last row read wins. If none
                // is, null is returned.
                while (reader.Read())
                {
                    string adresse = null;
                    if (!reader.IsDBNull(1))
                        adresse = reader.GetString(1);

                    string pays = null;
                    if (!reader.IsDBNull(2))
                        pays = reader.GetString(2);

                    string code_postal = null;
                    if (!reader.IsDBNull(3))
                        code_postal = reader.GetString(3);

                    bool? Defaut = null;
                    if (!reader.IsDBNull(4))
                        Defaut = Convert.ToBoolean(reader.GetInt16(4));

                    Adr = new Parametre.AdresseLivraison(reader.GetInt32(0), adresse, pays, code_postal, Defaut);
                }

                reader.Dispose();
                commande.Parameters.Clear();

                return Adr;
            }
        }

        /// <summary>
        /// Reads transport provisions per supplier and category from entente_fournisseur_detail,
        /// and their history from entente_fournisseur_detail_historique. GetDetail and
        /// GetLstDetailParFourn map the same columns, and the history readers share one private row
        /// mapper.
        /// </summary>
        public class ProvisionTransport
        {
            public ProvisionTransport()
            {
            }

            #region Detail

            /// <summary>
            /// Retourne la provision d'un fournisseur pour une catégorie donnée.
            /// </summary>
            /// <param name="commande"></param>
            /// <param name="idFourn"></param>
            /// <param name="idCat"></param>
            /// <returns></returns>
            public Entente.Detail GetDetail(MySqlCommand commande, int idFourn, int idCat)
            {
                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFourn;
                commande.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCat;
                commande.CommandText = "select * from entente_fournisseur_detail where idFournisseur = @idFourn and idcategorie = @idCat;";

                MySqlDataReader reader = commande.ExecuteReader();
                Entente.Detail detail = null;

                #region SQL details
                // Only the first row is mapped. With no agreement for this supplier and category,
                // null is returned.
                if (reader.Read())
                {
                    // Columns 2 and 3 are read as float while 6 and 8 are decimal. Columns 4 to 7
                    // are read without a null check and must hold values; only column 8 may be
                    // NULL.
                    detail = new Entente.Detail(reader.GetInt32(0), reader.GetInt32(1));
                    detail.ProvisionUnitaire = reader.GetFloat(2);
                    detail.ProvisionFixe = reader.GetFloat(3);
                    detail.IdFrequence = reader.GetInt32(4);
                    detail.Date = reader.GetDateTime(5);
                    detail.Surcharge = reader.GetDecimal(6);
                    detail.DateSurcharge = reader.GetDateTime(7);

                    if (!reader.IsDBNull(8))
                        detail.SurchargeAchat = reader.GetDecimal(8);
                }
                #endregion

                reader.Dispose();
                commande.Parameters.Clear();

                return detail;
            }

            /// <summary>
            /// Retourne la surcharge pour une categorie et un fournisseur donnés.
            /// </summary>
            /// <param name="commande"></param>
            /// <param name="idFourn"></param>
            /// <param name="idCat"></param>
            /// <returns></returns>
            public decimal GetSurcharge(MySqlCommand commande, int idFourn, int idCat)
            {
                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFourn;
                commande.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCat;
                commande.CommandText = "select surcharge from entente_fournisseur_detail where idfournisseur = @idFourn and idcategorie = @idCat;";

                MySqlDataReader reader = commande.ExecuteReader();
                decimal surcharge = 0;

                // With no matching row the method returns 0, so a missing agreement and a zero
                // surcharge look the same to the caller.
                if (reader.Read())
                    surcharge = reader.GetDecimal(0);

                reader.Dispose();
                commande.Parameters.Clear();

                return surcharge;
            }

            /// <summary>
            /// Retourne le pourcentage de surcharge à l'achat du fournisseur sélectionné
            /// </summary>
            /// <param name="commande"></param>
            /// <param name="idFourn"></param>
            /// <param name="idCat"></param>
            /// <returns></returns>
            public decimal GetPourcentageSurchargeAchat(MySqlCommand commande, int idFourn, int idCat)
            {
                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFourn;
                commande.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCat;
                commande.CommandText = "select surcharge_achat from entente_fournisseur_detail where idfournisseur = @idFourn and idcategorie = @idCat;";

                MySqlDataReader reader = commande.ExecuteReader();
                // A missing row also returns this 0. The && ensures IsDBNull is called only once
                // Read has found a row.
                decimal surcharge = 0;

                // A null surcharge_achat is allowed and leaves the surcharge at 0.
                if (reader.Read() && !reader.IsDBNull(0))
                    surcharge = reader.GetDecimal(0);

                reader.Dispose();
                commande.Parameters.Clear();

                return surcharge;
            }

            /// <summary>
            /// Retourne la liste des provisions d'un fournisseur.
            /// </summary>
            /// <param name="commande"></param>
            /// <param name="idFourn"></param>
            /// <returns></returns>
            public List<Entente.Detail> GetLstDetailParFourn(MySqlCommand commande, int idFourn)
            {
                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFourn;
                commande.CommandText = "select * from entente_fournisseur_detail where idfournisseur = @idFourn;";

                MySqlDataReader reader = commande.ExecuteReader();
                List<Entente.Detail> LstDetail = new List<Entente.Detail>();

                #region SQL détail
                while (reader.Read())
                {
                    // This is the same positional mapping as in GetDetail, so a change to the
                    // table's columns must be made in both places.
                    Entente.Detail detail = new Entente.Detail(reader.GetInt32(0), reader.GetInt32(1));
                    detail.ProvisionUnitaire = reader.GetFloat(2);
                    detail.ProvisionFixe = reader.GetFloat(3);
                    detail.IdFrequence = reader.GetInt32(4);
                    detail.Date = reader.GetDateTime(5);
                    detail.Surcharge = reader.GetDecimal(6);
                    detail.DateSurcharge = reader.GetDateTime(7);

                    if (!reader.IsDBNull(8))
                        detail.SurchargeAchat = reader.GetDecimal(8);

                    LstDetail.Add(detail);
                }
                #endregion

                reader.Dispose();
                commande.Parameters.Clear();

                return LstDetail;
            }
            #endregion

            #region Détail Historique

            /// <summary>
            /// Retourne un détail historique par le id
            /// </summary>
            /// <param name="commande"></param>
            /// <param name="idHistorique"></param>
            /// <returns></returns>
            public Entente.DetailHistorique GetDetailHistorique(MySqlCommand commande, int idHistorique)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idHistorique;
                commande.CommandText = "select * from entente_fournisseur_detail_historique where identente_fournisseur_detail_historique = @id;";

                MySqlDataReader reader = commande.ExecuteReader();
                Entente.DetailHistorique historique = null;

                // The private overload below maps the current row, so it is called only after Read
                // has returned true.
                if (reader.Read())
                    historique = GetDetailHistorique(reader);

                reader.Dispose();
                commande.Parameters.Clear();

                return historique;
            }

            /// <summary>
            /// Retourne la liste des détails historique d'un fournisseur pour une catégorie.
            /// </summary>
            /// <param name="commande"></param>
            /// <param name="idFourn"></param>
            /// <param name="idCat"></param>
            /// <returns></returns>
            public List<Entente.DetailHistorique> GetLstDetailHistorique(MySqlCommand commande, int idFourn, int idCat)
            {
                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFourn;
                commande.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCat;
                // Newest start date comes first. Entries sharing a start date are ordered by
                // higher id first, so ids 9 and 7 on the same date come out as 9, then 7.
                commande.CommandText = "select * from entente_fournisseur_detail_historique where idfournisseur = @idFourn and idcategorie = @idCat order by date_debut desc, identente_fournisseur_detail_historique desc;";

                MySqlDataReader reader = commande.ExecuteReader();
                List<Entente.DetailHistorique> LstHistorique = new List<Entente.DetailHistorique>();

                while (reader.Read())
                    LstHistorique.Add(GetDetailHistorique(reader));

                reader.Dispose();
                commande.Parameters.Clear();

                return LstHistorique;
            }

            /// <summary>
            /// Maps the row the reader is on without advancing or disposing it; the calling method
            /// owns the reader and disposes it. Columns 0 to 4 are required. Column 5 is the only
            /// nullable one and is passed as a null DateTime when empty.
            /// </summary>
            private Entente.DetailHistorique GetDetailHistorique(MySqlDataReader reader)
            {
                #region Historique Mise à jour

                DateTime? historique = null;

                if (!reader.IsDBNull(5))
                    historique = reader.GetDateTime(5);

                #endregion

                return new Entente.DetailHistorique(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetDecimal(3), reader.GetDateTime(4), historique);
            }
            #endregion
        }

        public partial class Produit
        {
            public Produit()
            {
            }

            /// <summary>
            /// Retourne une produit à partir du id
            /// </summary>
            /// <param name="commande"></param>
            /// <param name="id"></param>
            /// <returns></returns>
            public RENSATIX.Entites.Produit GetProduitParId(MySqlCommand commande, int id)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                commande.CommandText = "select * from produit where id = @id;";
                MySqlDataReader reader = commande.ExecuteReader();
                RENSATIX.Entites.Produit produit = null;

                #region SQL produit

                // With no product for this id, null is returned.
                if (reader.Read())
                {
                    // The mapping is by position on select *, so a column added or moved in the
                    // produit table shifts every later index. Columns 0 to 10 go to the
                    // constructor in this order and must be non-null.
                    produit = new RENSATIX.Entites.Produit(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), reader.GetString(4), reader.GetString(5), reader.GetInt32(6), reader.GetInt32(7), reader.GetDouble(8), reader.GetDouble(9), reader.GetString(10));
                    // Smallint flags such as this one and columns 27 and 29 become true for any
                    // nonzero value.
                    produit.actif = Convert.ToBoolean(reader.GetInt16(11));
                    produit.Prix1 = reader.GetFloat(12);
                    produit.Prix2 = reader.GetFloat(13);
                    produit.Prix3 = reader.GetFloat(14);
                    produit.CUP = reader.GetString(15);
                    // Column 16 is not read by this method. The Int16 is cast straight to the
                    // enum, and C# accepts a value with no matching member without error.
                    produit.ControleQuantite = (RENSATIX.Entites.Produit.ControleDeLaQuantite)reader.GetInt16(17);
                    produit.Style = reader.GetString(18);
                    produit.Couleur = reader.GetString(19);
                    produit.IdUniteAchat = reader.GetInt32(20);
                    produit.Longueur = reader.GetFloat(21);
                    produit.Largeur = reader.GetFloat(22);
                    produit.CoutPromotion = reader.GetFloat(23);
                    produit.PrixPromotion = reader.GetFloat(24);
                    produit.DuPromotion = reader.GetDateTime(25);
                    produit.AuPromotion = reader.GetDateTime(26);

                    produit.IgnorerReserve = Convert.ToBoolean(reader.GetInt16(27));
                    produit.ENFacturationForfaitaire = (RENSATIX.Entites.Produit.FacturationForfaitaire)reader.GetInt16(28);
                    produit.InstallationDetaille = Convert.ToBoolean(reader.GetInt16(29));

                    // From column 30 on, every column is null-checked except 36 and 38. A NULL
                    // leaves the matching property untouched instead of throwing.
                    if (!reader.IsDBNull(30))
                        produit.SurchargeAchat = reader.GetDecimal(30);

                    if (!reader.IsDBNull(31))
                        produit.FinPromoCoutant = reader.GetDateTime(31);

                    if (!reader.IsDBNull(32))
                        produit.CodeSolvaria = reader.GetString(32);

                    if (!reader.IsDBNull(33))
                        produit.Collection = reader.GetString(33);

                    if (!reader.IsDBNull(34))
                        produit.Poid = reader.GetDecimal(34);

                    if (!reader.IsDBNull(35))
                        produit.UniteMesurePoid = (RENSATIX.Entites.Produit.MesurePoid)reader.GetInt16(35);

                    // Column 36 is cast without a null check, so it must hold a value.
                    produit.ConversionMetreCarre = (RENSATIX.Entites.Produit.TypeConversion)reader.GetInt16(36);

                    if (!reader.IsDBNull(37))
                        produit.EscomptePromotion = reader.GetDecimal(37);

                    // Unlike the other flags, column 38 is read with GetBoolean directly and must
                    // not be NULL.
                    produit.EstNonTaxable = reader.GetBoolean(38);

                    if (!reader.IsDBNull(39))
                        produit.DebutEntentePrix = reader.GetDateTime(39);

                    if (!reader.IsDBNull(40))
                        produit.FinEntentePrix = reader.GetDateTime(40);

                    if (!reader.IsDBNull(41))
                        produit.PrixEntente = reader.GetDecimal(41);

                    if (!reader.IsDBNull(42))
                        produit.CoutEntente = reader.GetDecimal(42);

                    if (!reader.IsDBNull(43))
                        produit.EscompteEntente = reader.GetDecimal(43);

                    if (!reader.IsDBNull(44))
                        produit.UrlHandle = reader.GetString(44);

                    if (!reader.IsDBNull(45))
                        produit.Epaisseur = reader.GetDecimal(45);

                    if (!reader.IsDBNull(46))
                        produit.EnMultipleDe = reader.GetDecimal(46);

                    if (!reader.IsDBNull(47))
                        produit.EmplacementPlancher = reader.GetString(47);

                    if (!reader.IsDBNull(48))
                        produit.TypeVente = reader.GetString(48);

                    if (!reader.IsDBNull(49))
                        produit.IdPays = reader.GetInt32(49);

                    if (!reader.IsDBNull(50))
                        produit.Fabricant = reader.GetString(50);

                    if (!reader.IsDBNull(51))
                        produit.Importateur = reader.GetString(51);

                    if (!reader.IsDBNull(52))
                        produit.PDSF = reader.GetDecimal(52);

                    if (!reader.IsDBNull(53))
                        produit.CodeHS = reader.GetString(53);

                    if (!reader.IsDBNull(54))
                        produit.Couvrance = reader.GetDecimal(54);

                    if (!reader.IsDBNull(55))
                        produit.FacteurMultipleProcede = reader.GetDecimal(55);

                    if (!reader.IsDBNull(56))
                        produit.Essence = reader.GetString(56);

                    if (!reader.IsDBNull(57))
                        produit.Grade = reader.GetString(57);

                    if (!reader.IsDBNull(58))
                        produit.Modele = reader.GetString(58);

                    if (!reader.IsDBNull(59))
                        produit.Surface = reader.GetString(59);

                    if (!reader.IsDBNull(60))
                        produit.Attache = reader.GetString(60);

                    if (!reader.IsDBNull(61))
                        produit.Etat = reader.GetString(61);

                }

                #endregion

                reader.Dispose();
                commande.Parameters.Clear();

                return produit;
            }
        }
    }
}
