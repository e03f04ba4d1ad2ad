/*
 * Reads and updates transfer records in MySQL: dashboard rows, single transfers, their detail
 * lines, the next transfer number and the status. Every method follows one pattern. It opens a
 * Connexion in a using block and adds typed parameters to that connection's MySqlCommande. It then
 * sets the SQL, opens the connection, reads or executes, closes, and clears the parameters. The
 * two dashboard methods return one list that mixes header rows (Type 0) with detail rows (Type 1),
 * sorted so each header comes right before its own details. The numbering methods read the latest
 * number by idtransfert and add one to its numeric suffix.
 */
using MySqlConnector;
using RENSATIX.VirtualMode;
using System;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        #region Transfert

        public partial class Transfert
        {
            #region GetTableauDeBord

            /// <summary>
            /// Builds the dashboard list, optionally narrowed to one departure branch, to transfers
            /// on or after a day, and with up to four statuses left out. Each exclusion flag maps
            /// to a fixed status Numero (compl 4, en transit 3, prep 2, emis 1). The Id of that
            /// status, looked up in the singleton's LstStatutTransfert, becomes the SQL parameter.
            /// So the database id can differ from the Numero the code uses.
            /// </summary>
            public List<VmTransfert> GetTableauDeBord(int idSucc, bool exclureCompl, DateTime? date, bool exclureEnTransit, bool exclurePrep, bool exclureEmis)
            {
                using (Connexion cnn = new(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    // A parameter is only added when its matching SQL fragment is appended below,
                    // so the parameters and the placeholders always come in pairs. An idSucc of
                    // zero or less means all branches.
                    if (idSucc > 0)
                        cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;
                    if (exclureCompl)
                        cmd.Parameters.Add("@cmpl", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutTransfert.Find(s => s.Numero == 4).Id;
                    if (exclureEnTransit)
                        cmd.Parameters.Add("@tr", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutTransfert.Find(s => s.Numero == 3).Id;
                    if (exclurePrep)
                        cmd.Parameters.Add("@pr", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutTransfert.Find(s => s.Numero == 2).Id;
                    if (exclureEmis)
                        cmd.Parameters.Add("@emis", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutTransfert.Find(s => s.Numero == 1).Id;
                    // The time part is dropped, and the SQL also compares date() on both sides. A
                    // filter of 2:30 pm on a given day therefore keeps every transfer from
                    // midnight of that day onward.
                    if (date != null)
                        cmd.Parameters.Add("@date", MySqlDbType.DateTime).Value = ((DateTime)date).Date;
                    // The first select gives one header row per transfer and fills the detail
                    // columns with '' and 0. Its subquery keeps only transfers that have at least
                    // one transfert_detail row. The second select gives one row per detail with
                    // blank header text. Its filters go into the join's ON clause, which for an
                    // inner join has the same effect as a WHERE. Column 10 shows stck.numero when
                    // it is above 1, otherwise p.numero. Both branches must keep 20 columns in the
                    // same order, because the reader maps them by position. The final order by
                    // Date desc, Id desc, Type applies to the whole union. For two transfers on
                    // the same date with Id 41 and 42, the rows come out as 42 header, 42 details,
                    // 41 header, 41 details.
                    cmd.CommandText = "select t.idtransfert Id, t.numero, t.date Date, depart.nom, ifnull(fs.nom_affichage,ifnull(fs.nom,'')), ifnull(ml.francais, ''), ifnull(ml.anglais, ''), " +
                        "type.descriptionfr, type.descriptionan, concat(u.prenom, ' ', u.nom), '', '', '', 0, '', '', '', " +
                        "t.mode_livraison, t.idstatut, " +
                        "0 Type " +
                        "from transfert as t join succursale as depart on depart.numero = t.idsuccursale_depart " +
                        "left join fournisseur_s as fs on fs.idfournisseur = t.idfournisseurservice " +
                        "left join mode_livraison as ml on ml.idmode_livraison = t.mode_livraison " +
                        "join typeentite as type on type.id = t.idstatut " +
                        "join usager as u on u.id = t.idusager " +
                        $"where (select idtransfert_detail from transfert_detail where idtransfert = t.idtransfert limit 1) > 0 " +//Assure que la transfere contient au moins un detail
                        (idSucc > 0 ? "and t.idsuccursale_depart = @idSucc " : "") +
                        (exclureCompl ? "and t.idstatut <> @cmpl " : "") +
                        (exclureEnTransit ? "and t.idstatut <> @tr " : "") +
                        (exclurePrep ? "and t.idstatut <> @pr " : "") +
                        (exclureEmis ? "and t.idstatut <> @emis " : "") +
                        (date != null ? "and date(t.date) >= date(@date) " : "") +
                       $"union all select t.idtransfert Id, '', t.date Date, '', '', '', '', '', '', '', " +
                        $"if (stck.numero > 1, stck.numero, p.numero), p.descriptionfr, p.DescriptionAn, dtl.qte_transfere, um.codefr, loc.NomEtagere, s.nom, 0, 0, " +
                        "1 Type " +
                        $"from transfert_detail as dtl join transfert as t on t.idtransfert = dtl.idtransfert " +
                       (idSucc > 0 ? "and t.idsuccursale_depart = @idSucc " : "") +
                       (exclureCompl ? "and t.idstatut <> @cmpl " : "") +
                       (exclureEnTransit ? "and t.idstatut <> @tr " : "") +
                       (exclurePrep ? "and t.idstatut <> @pr " : "") +
                       (exclureEmis ? "and t.idstatut <> @emis " : "") +
                       (date != null ? "and date(t.date) >= date(@date) " : "") +
                       $"join stock as stck on stck.id = dtl.idstock join produit as p on p.id = stck.idproduit " +
                        $"join unite_vente as um on um.id = p.unitemesureproduit join localisation as loc on loc.id = dtl.idlocalisation_depart " +
                        $"join succursale as s on s.numero = dtl.idsuccursale_destination " +
                        $"order by Date desc, Id desc, Type;";
                    cnn.MySqlConnection.Open();
                    // The columns are read strictly by index into the VmTransfert constructor.
                    // Index 13 is 0 for headers and qte_transfere for details. Indexes 17 and 18
                    // are the delivery mode and status for headers and 0 for details. Index 19 is
                    // cast to VmTransfert.TypeLigne.
                    MySqlDataReader rdr = cmd.ExecuteReader();
                    List<VmTransfert> lstTransfert = new();
                    while (rdr.Read())
                        lstTransfert.Add(new(rdr.GetInt32(0), rdr.GetString(1), rdr.GetDateTime(2), rdr.GetString(3), rdr.GetString(4), rdr.GetString(5),
                            rdr.GetString(6), rdr.GetString(7), rdr.GetString(8), rdr.GetString(9), rdr.GetString(10), rdr.GetString(11),
                            rdr.GetString(12), rdr.GetDecimal(13), rdr.GetString(14), rdr.GetString(15), rdr.GetString(16), rdr.GetInt32(17),
                            rdr.GetInt32(18), (VmTransfert.TypeLigne)rdr.GetInt16(19)));
                    cnn.MySqlConnection.Close();
                    // Removes the parameters added at the top of this method from the connection's
                    // command.
                    cmd.Parameters.Clear();
                    return lstTransfert;
                }
            }

            /// <summary>
            /// Gives the same row shape as GetTableauDeBord, but for the single transfer whose
            /// numero matches. The same ordering puts the header first, then its detail lines.
            /// </summary>
            public List<VmTransfert> GetTableauDeBordParTransfert(string num)
            {
                using (Connexion cnn = new(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    // Adds the T prefix when the caller typed only digits. For example, "152"
                    // becomes "T152" and "T152" is left as is. An empty string stays empty and so
                    // matches only a transfer whose numero is empty.
                    if (num.Length > 0 && num[0] != 'T') num = num.Insert(0, "T");
                    cmd.Parameters.Add("@num", MySqlDbType.String).Value = num;
                    // The header branch filters on t.numero in WHERE, and the detail branch
                    // filters in the join to transfert. Both use @num, so header and details
                    // always belong to the same transfer.
                    cmd.CommandText = "select t.idtransfert Id, t.numero, t.date Date, depart.nom, ifnull(fs.nom_affichage,ifnull(fs.nom,'')), ifnull(ml.francais, ''), ifnull(ml.anglais, ''), " +
                        "type.descriptionfr, type.descriptionan, concat(u.prenom, ' ', u.nom), '', '', '', 0, '', '', '', t.mode_livraison, t.idstatut, " +
                        "0 Type " +
                        "from transfert as t join succursale as depart on depart.numero = t.idsuccursale_depart " +
                        "left join fournisseur_s as fs on fs.idfournisseur = t.idfournisseurservice " +
                        "left join mode_livraison as ml on ml.idmode_livraison = t.mode_livraison " +
                        "join typeentite as type on type.id = t.idstatut " +
                        "join usager as u on u.id = t.idusager " +
                        $"where (select idtransfert_detail from transfert_detail where idtransfert = t.idtransfert limit 1) > 0 and t.numero = @num " +
                       $"union all select t.idtransfert Id, '', t.date Date, '', '', '', '', '', '', '', " +
                        $"if (stck.numero > 1, stck.numero, p.numero), p.descriptionfr, p.DescriptionAn, dtl.qte_transfere, um.codefr, loc.NomEtagere, s.nom, 0, 0, " +
                        "1 Type " +
                        $"from transfert_detail as dtl join transfert as t on t.idtransfert = dtl.idtransfert and t.numero = @num " +
                        $"join stock as stck on stck.id = dtl.idstock join produit as p on p.id = stck.idproduit " +
                        $"join unite_vente as um on um.id = p.unitemesureproduit join localisation as loc on loc.id = dtl.idlocalisation_depart " +
                        $"join succursale as s on s.numero = dtl.idsuccursale_destination " +
                        $"order by Date desc, Id desc, Type;";
                    cnn.MySqlConnection.Open();
                    MySqlDataReader rdr = cmd.ExecuteReader();
                    List<VmTransfert> lstTransfert = new();
                    while (rdr.Read())
                        lstTransfert.Add(new(rdr.GetInt32(0), rdr.GetString(1), rdr.GetDateTime(2), rdr.GetString(3), rdr.GetString(4), rdr.GetString(5),
                            rdr.GetString(6), rdr.GetString(7), rdr.GetString(8), rdr.GetString(9), rdr.GetString(10), rdr.GetString(11),
                            rdr.GetString(12), rdr.GetDecimal(13), rdr.GetString(14), rdr.GetString(15), rdr.GetString(16), rdr.GetInt32(17),
                            rdr.GetInt32(18), (VmTransfert.TypeLigne)rdr.GetInt16(19)));
                    cnn.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                    return lstTransfert;
                }
            }

            #endregion

            #region UpdateStatut

            /// <summary>
            /// Sets idstatut on one transfer. The database and address arguments are passed to
            /// Connexion, so the update can target a database other than the default one. The
            /// affected row count is ignored: an unknown idTransfert changes nothing and raises no
            /// error.
            /// </summary>
            public void Updatestatut(int idTransfert, int idStatut, string database = null, string address = null)
            {
                using (Connexion cnn = new(database, address, true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idTrans", MySqlDbType.Int32).Value = idTransfert;
                    cmd.Parameters.Add("@idStatut", MySqlDbType.Int32).Value = idStatut;
                    cmd.CommandText = "update transfert set idstatut = @idStatut where idtransfert = @idTrans;";
                    cnn.MySqlConnection.Open();
                    cmd.ExecuteNonQuery();
                    cnn.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                }
            }

            #endregion

            #region EstFinale

            /// <summary>
            /// Returns true when no detail line is still short. A detail is short when it received
            /// less than it sent and is not marked finale. For example, a detail with 10 sent, 6
            /// received and finale 0 makes the result false; the same detail with finale 1 makes it
            /// true. A transfer with no details at all also returns true.
            /// </summary>
            public bool EstReceptionneEnEntier(int idTransfert, string database = null, string address = null)
            {
                using (Connexion cnn = new(database, address, true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idTrans", MySqlDbType.Int32).Value = idTransfert;
                    cmd.CommandText = "select idtransfert_detail from transfert_detail where idtransfert = @idTrans and qte_recue < qte_transfere and finale = 0;";
                    cnn.MySqlConnection.Open();
                    MySqlDataReader rdr = cmd.ExecuteReader();
                    // HasRows is enough here, since only the existence of a short line matters, so
                    // no row is read.
                    bool ok = !rdr.HasRows;
                    cnn.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                    return ok;
                }
            }

            #endregion

            #region GetProchainNumero

            /// <summary>
            /// Computes the next number in the "T{reference}-n" series. The SQL keeps numbers whose
            /// part before the first dash is LIKE "T{reference}" and that contain a dash. It takes
            /// the newest row by idtransfert and returns the text after the last 'T'. For example,
            /// with reference 500 and latest "T500-3", it returns "500-3". Because the match uses
            /// LIKE, any % or _ in reference acts as a wildcard.
            /// </summary>
            public string GetProchainNumeroPourTransaction(string reference)
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@no", MySqlDbType.String).Value = $"T{reference}";
                    cmd.CommandText = "select substring_index(numero, 'T', -1) from transfert where substring_index(numero, '-', 1) like @no and numero like '%-%' order by idtransfert desc limit 1;";
                    cnn.MySqlConnection.Open();
                    MySqlDataReader rdr = cmd.ExecuteReader();
                    string numero = string.Empty;
                    if (rdr.Read()) numero = rdr.GetString(0);
                    cnn.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                    // If no number exists yet for this reference, the series starts at 1, giving
                    // "T500-1".
                    if (string.IsNullOrWhiteSpace(numero)) return $"T{reference}-1";
                    // Takes the text after the first dash and increments it: "500-3" gives 3, and
                    // the result is "T500-4". Convert.ToInt32 throws a FormatException if that
                    // part is not an integer.
                    int val = Convert.ToInt32(numero.Split('-')[1]);
                    return $"T{reference}-{++val}";
                }
            }

            /// <summary>
            /// Computes the next plain number (one without a dash) from the newest such transfer by
            /// idtransfert, not from the largest value. For example, "T1207" is read as "1207", and
            /// the result is "T1208". With no such transfer the result is "T1". A non-numeric
            /// suffix makes Convert.ToInt32 throw. No parameters are added, so none need clearing.
            /// </summary>
            public string GetProchainNumero()
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.CommandText = "select substring_index(numero, 'T', -1) from transfert where numero not like '%-%' order by idtransfert desc limit 1;";
                    cnn.MySqlConnection.Open();
                    MySqlDataReader rdr = cmd.ExecuteReader();
                    string numero = string.Empty;
                    if (rdr.Read()) numero = rdr.GetString(0);
                    cnn.MySqlConnection.Close();
                    if (string.IsNullOrWhiteSpace(numero)) return "T1";
                    return $"T{Convert.ToInt32(numero) + 1}";
                }
            }

            #endregion

            #region GetTransfertParId // GetTransfertParIdLigneTransac // GetTransfertParNumero.

            /// <summary>
            /// Loads one transfer row by id, using an optional database and address as in
            /// Updatestatut. It returns null when no row matches. Because it uses select *, the
            /// column positions used below depend on the physical column order of the transfert
            /// table.
            /// </summary>
            public Entites.Transfert GetTransfertParId(int idTransfert, string database = null, string address = null)
            {
                using (Connexion cnn = new(database, address, true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idTransfert", MySqlDbType.Int32).Value = idTransfert;
                    cmd.CommandText = "select * from transfert where idtransfert = @idTransfert;";
                    cnn.MySqlConnection.Open();
                    MySqlDataReader rdr = cmd.ExecuteReader();
                    Entites.Transfert transfert = null;
                    if (rdr.Read())
                    {
                        // Constructor arguments come from columns 0, 6, 1, 8 and 10, and the
                        // remaining columns go to properties. Imprime is stored as a small
                        // integer, where any nonzero value becomes true.
                        transfert = new Entites.Transfert(rdr.GetInt32(0), rdr.GetInt32(6),
                            rdr.GetString(1), rdr.GetInt32(8), rdr.GetInt32(10))
                        {
                            Date = rdr.GetDateTime(2),
                            IdFournisseurService = rdr.GetInt32(3),
                            IdModeLivraison = rdr.GetInt32(4),
                            Commentaire = rdr.GetString(5),
                            Imprime = Convert.ToBoolean(rdr.GetInt16(7)),
                            IdSuccursaleDepart = rdr.GetInt32(9)
                        };
                    }
                    cnn.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                    return transfert;
                }
            }

            /// <summary>
            /// Returns the transfer's numero, or an empty string when the id does not exist.
            /// </summary>
            public string GetNumeroParId(int idTransfert)
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idTransfert;
                    cmd.CommandText = "select numero from transfert where idtransfert = @id;";
                    cnn.MySqlConnection.Open();
                    MySqlDataReader rdr = cmd.ExecuteReader();
                    string numero = string.Empty;
                    if (rdr.Read()) numero = rdr.GetString(0);
                    cnn.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                    return numero;
                }
            }

            /// <summary>
            /// Same mapping as GetTransfertParId, but matched by exact numero. No T prefix is added
            /// here, unlike GetTableauDeBordParTransfert. Returns null when not found.
            /// </summary>
            public Entites.Transfert GetTransfertParNumero(string numero)
            {
                using (Connexion cnn = new(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@num", MySqlDbType.String).Value = numero;
                    cmd.CommandText = "select * from transfert where numero = @num;";
                    cnn.MySqlConnection.Open();
                    MySqlDataReader rdr = cmd.ExecuteReader();
                    Entites.Transfert transfert = null;
                    if (rdr.Read())
                    {
                        transfert = new Entites.Transfert(rdr.GetInt32(0), rdr.GetInt32(6),
                            rdr.GetString(1), rdr.GetInt32(8), rdr.GetInt32(10))
                        {
                            Date = rdr.GetDateTime(2),
                            IdFournisseurService = rdr.GetInt32(3),
                            IdModeLivraison = rdr.GetInt32(4),
                            Commentaire = rdr.GetString(5),
                            Imprime = Convert.ToBoolean(rdr.GetInt16(7)),
                            IdSuccursaleDepart = rdr.GetInt32(9)
                        };
                    }
                    cnn.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                    return transfert;
                }
            }

            /// <summary>
            /// Finds the transfer that owns a detail line pointing at the given transaction line.
            /// The query has no order by. If several details reference that line, the transfer of
            /// whichever row comes first is returned; if none do, null is returned.
            /// </summary>
            public Entites.Transfert GetTransfertParIdLigneTransac(int idLigneTransac)
            {
                using (Connexion cnn = new(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    cmd.CommandText = "select t.* from transfert_detail as dtl join transfert as t on t.idtransfert = dtl.idtransfert where dtl.idlignetransaction = @idLigneTransac;";
                    cnn.MySqlConnection.Open();
                    MySqlDataReader rdr = cmd.ExecuteReader();
                    Entites.Transfert transfert = null;
                    if (rdr.Read())
                    {
                        transfert = new Entites.Transfert(rdr.GetInt32(0), rdr.GetInt32(6),
                            rdr.GetString(1), rdr.GetInt32(8), rdr.GetInt32(10))
                        {
                            Date = rdr.GetDateTime(2),
                            IdFournisseurService = rdr.GetInt32(3),
                            IdModeLivraison = rdr.GetInt32(4),
                            Commentaire = rdr.GetString(5),
                            Imprime = Convert.ToBoolean(rdr.GetInt16(7)),
                            IdSuccursaleDepart = rdr.GetInt32(9)
                        };
                    }
                    cnn.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                    return transfert;
                }
            }

            /// <summary>
            /// Returns the distinct destination branch names of a transfer's details, separated by
            /// ", ", for example "Nord, Sud". ifnull turns a transfer with no details into ''. An
            /// unknown transfer id returns no row, so the result is also '' in that case.
            /// </summary>
            public string GetSuccursaleDestination(int idTransfert)
            {
                using (Connexion cnn = new(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idTrans", MySqlDbType.Int32).Value = idTransfert;
                    cmd.CommandText = "select ifnull((select group_concat(distinct(desti.nom) separator ', ') from transfert_detail as dtl " +
                        "join succursale as desti on desti.numero = dtl.idsuccursale_destination where dtl.idtransfert = t.idtransfert), '') " +
                        "from transfert as t where t.idtransfert = @idTrans;";
                    cnn.MySqlConnection.Open();
                    MySqlDataReader rdr = cmd.ExecuteReader();
                    string s = string.Empty;
                    if (rdr.Read()) s = rdr.GetString(0);
                    cnn.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                    return s;
                }
            }

            #endregion

            #region Detail

            /// <summary>
            /// Loads one detail line by its id, or returns null. Column 11 is not read here, so
            /// IdLocalisationPreparation keeps its default value, unlike in
            /// GetLstDtlTransfertParIdTransfert.
            /// </summary>
            public Entites.Transfert.Detail GetDetailParId(int idDtlTransfert)
            {
                using (Connexion cnn = new(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idDtlTransfert;
                    cmd.CommandText = "select * from transfert_detail where idtransfert_detail = @id;";
                    cnn.MySqlConnection.Open();
                    MySqlDataReader rdr = cmd.ExecuteReader();
                    Entites.Transfert.Detail detail = null;
                    if (rdr.Read())
                    {
                        detail = new Entites.Transfert.Detail(rdr.GetInt32(0), rdr.GetInt32(1),
                            rdr.GetInt32(2), rdr.GetInt32(3))
                        {
                            IdLocalisationDepart = rdr.GetInt32(4),
                            IdLocalisationDestination = rdr.GetInt32(5),
                            IdSuccursaleDepart = rdr.GetInt32(6),
                            IdSuccursaleDestination = rdr.GetInt32(7),
                            QteTransfere = rdr.GetFloat(8),
                            QteRecue = rdr.GetFloat(9),
                            Finale = Convert.ToBoolean(rdr.GetInt16(10))
                        };
                    }
                    cnn.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                    return detail;
                }
            }

            /// <summary>
            /// Loads every detail line of a transfer, using the same positional mapping as
            /// GetDetailParId. An unknown transfer gives an empty list.
            /// </summary>
            public List<Entites.Transfert.Detail> GetLstDtlTransfertParIdTransfert(int idTransfert, string database = null, string address = null)
            {
                using (Connexion cnn = new(database, address, true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idTrans", MySqlDbType.Int32).Value = idTransfert;
                    cmd.CommandText = "select * from transfert_detail where idtransfert = @idTrans;";
                    cnn.MySqlConnection.Open();
                    MySqlDataReader rdr = cmd.ExecuteReader();
                    List<Entites.Transfert.Detail> lstDtl = new();
                    while (rdr.Read())
                    {
                        Entites.Transfert.Detail detail = new(rdr.GetInt32(0), rdr.GetInt32(1),
                            rdr.GetInt32(2), rdr.GetInt32(3))
                        {
                            IdLocalisationDepart = rdr.GetInt32(4),
                            IdLocalisationDestination = rdr.GetInt32(5),
                            IdSuccursaleDepart = rdr.GetInt32(6),
                            IdSuccursaleDestination = rdr.GetInt32(7),
                            QteTransfere = rdr.GetFloat(8),
                            QteRecue = rdr.GetFloat(9),
                            Finale = Convert.ToBoolean(rdr.GetInt16(10))
                        };
                        // Column 11 may be NULL, so IdLocalisationPreparation is only set when a
                        // value is present. Otherwise it keeps its default.
                        if (!rdr.IsDBNull(11))
                            detail.IdLocalisationPreparation = rdr.GetInt32(11);
                        lstDtl.Add(detail);
                    }
                    cnn.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                    return lstDtl;
                }
            }

            /// <summary>
            /// Sums the transferred quantity over all detail lines tied to one transaction line.
            /// SQL SUM returns NULL when no row matches, and the IsDBNull check turns that into 0.
            /// </summary>
            public decimal GetTotalTransfereParIdLigneTransac(int idLigneTransac)
            {
                using (Connexion cnn = new(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    cmd.CommandText = "select sum(qte_transfere) from transfert_detail where idlignetransaction = @idLigneTransac;";
                    cnn.MySqlConnection.Open();
                    MySqlDataReader rdr = cmd.ExecuteReader();
                    decimal somme = 0;
                    if (rdr.Read() && !rdr.IsDBNull(0)) somme = rdr.GetDecimal(0);
                    cnn.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                    return somme;
                }
            }

            #endregion

            /// <summary>
            /// Returns true as soon as at least one detail line references the transaction line.
            /// HasRows is used without reading any row.
            /// </summary>
            public bool ExistParIdLigneTransac(int idLigneTransac)
            {
                using (Connexion cnn = new(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    cmd.CommandText = "select idtransfert_detail from transfert_detail where idlignetransaction = @idLigneTransac;";
                    cnn.MySqlConnection.Open();
                    MySqlDataReader rdr = cmd.ExecuteReader();
                    bool exite = rdr.HasRows;
                    cnn.MySqlConnection.Close();
                    cmd.Parameters.Clear();
                    return exite;
                }
            }
        }

        #endregion //Transfert
    }
}
