/*
 * Reads and writes tax records in taxe_s and tax groups in taxe_s_groupe, with group membership
 * and order stored in taxe_s_groupe_detail. Most methods open their own Connexion, bind
 * parameters, run one statement, close the connection and clear the parameters. The overloads that
 * take a MySqlCommand instead run on a connection the caller has already opened. Groupe loads its
 * taxes lazily through LstTaxes, or explicitly through overloads for a caller's command or a
 * mobile database and address. Taxe keeps each group's order numbered from 1: InsertDetailGroupe
 * appends after the highest ordre, and DeleteTaxeGroupeDetail removes a link and then renumbers
 * the rest.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENSATIX.Comptabilite
{
    /// <summary>
    /// A tax read from taxe_s. Numero and the two declaration flags have no setter, so only the
    /// constructor sets them; UpdateNumero, UpdateDeclarationTPS and UpdateDeclarationTVQ change
    /// the database but leave these in-memory values as they were until the tax is loaded again.
    /// </summary>
    public class Taxe
    {
        #region PROPRIÉTÉS

        #region Chargées
        public int IdTaxe { get; set; }
        public string Numero { get; }
        /// <summary>
        /// Position of the tax within a group, taken from taxe_s_groupe_detail.ordre. It is set
        /// only when the tax is loaded through a group query; a Taxe built directly through the
        /// constructor keeps the default 0.
        /// </summary>
        public int Ordre;
        public string Description { get; set; }
        public string Abreviation { get; set; }
        public string NumeroTaxeEntreprise { get; set; }
        public decimal Taux { get; set; }
        public int IdComptePercue { get; set; }
        public int IdComptePaye { get; set; }
        public int IdDevise { get; set; }
        /// <summary>
        /// Both flags come from smallint columns through Convert.ToBoolean, so any nonzero value
        /// reads as true. Insert always writes 0 for both, whatever the properties hold.
        /// </summary>
        public bool InclureDeclarationTPS { get; }
        public bool InclureDeclarationTVQ { get; }
        public string NumeroDossier { get; set; }
        #endregion

        #endregion

        /// <summary>
        /// Tax group row from taxe_s_groupe. Its taxes are read through the detail table, ordered
        /// by ordre, and cached in lstTaxes.
        /// </summary>
        public class Groupe
        {
            #region PROPRIÉTÉS

            #region Chargées
            public int IdGroupe { get; set; }
            public string Numero { get; }
            public string Description { get; set; }
            public string Abreviation { get; set; }
            public bool Actif { get; set; }
            public int IdPays { get; set; }
            public int? IdProvince { get; set; }
            #endregion

            #region Non chargées
            /// <summary>
            /// Display text such as Abreviation "AB" and Description "Test" giving "AB - Test".
            /// </summary>
            public string ComboBoxDisplayMember => string.Format("{0} - {1}", Abreviation, Description);
            /// <summary>
            /// Pads the abbreviation to 8 characters so descriptions line up in a fixed-width font:
            /// "AB" becomes "AB" plus 6 spaces, then the separator space and "Test". Longer
            /// abbreviations are not cut. Abreviation must not be null, since PadRight is called on
            /// it.
            /// </summary>
            public string ComboBoxDisplayMember2 => string.Format("{0} {1}", Abreviation.PadRight(8, ' '), Description);
            /// <summary>
            /// Null until loaded. Once any loader has run it holds a list, empty for a group with
            /// no taxes, so a loaded empty group is not queried again.
            /// </summary>
            private List<Taxe> lstTaxes;
            public List<Taxe> LstTaxes
            {
                get
                {
                    // Lazy load happens only off mobile. On mobile the getter returns null until
                    // GetLstTaxeMobile, GetLstTaxeMobile2 or the setter fills the cache.
                    if (lstTaxes == null && !Util.EstMobile)
                        GetLstTaxe();

                    return lstTaxes;
                }
                // Setting null clears the cache, so the next get off mobile queries the database
                // again.
                set => lstTaxes = value;
            }
            #endregion

            #endregion
            /// <summary>
            /// idProv defaults to null for groups that are not tied to a province.
            /// </summary>
            public Groupe(int idGroupe, string num,
                string descrip, string abr, bool actif, int idPays, int? idProv = null)
            {
                IdGroupe = idGroupe;
                Numero = num;
                Description = descrip;
                Abreviation = abr;
                Actif = actif;
                IdPays = idPays;
                IdProvince = idProv;
            }

            /// <summary>
            /// Reads the group's taxes by position. t.* supplies columns 0 to 11 in the order the
            /// Taxe constructor takes them, and dtl.ordre comes last at index 12. Any change to the
            /// taxe_s column list shifts these indexes.
            /// </summary>
            private void GetLstTaxe()
            {
                using (var c = new Connexion(true))
                {
                    var commande = c.MySqlCommande;
                    commande.Parameters.Add("@idgr", MySqlDbType.Int32).Value = IdGroupe;
                    commande.CommandText = "select t.*, dtl.ordre from taxe_s_groupe_detail as dtl join taxe_s as t " +
                        "on t.idtaxe = dtl.idtaxe " +
                        "where dtl.idtaxe_groupe = @idgr " +
                        "order by dtl.ordre;";

                    commande.Connection.Open();
                    var data = commande.ExecuteReader();

                    // The list is created before reading, so a group without detail rows ends up
                    // with an empty list rather than null.
                    lstTaxes = new List<Taxe>();

                    while (data.Read())
                    {
                        var noTaxeEntreprise = string.Empty;
                        // Column 4, the enterprise tax number, and column 11, the file number, can
                        // be NULL. They become empty strings, which Taxe.Insert and Taxe.Update
                        // turn back into NULL.
                        if (!data.IsDBNull(4))
                            noTaxeEntreprise = data.GetString(4);

                        var numDossier = string.Empty;
                        if(!data.IsDBNull(11))
                            numDossier = data.GetString(11);


                        // Columns 9 and 10 are smallint flags converted to bool. Column 12 is read
                        // as Int16, so ordre values must fit that range.
                        var taxe = new Taxe(data.GetInt32(0), data.GetString(1), data.GetString(2), data.GetString(3),
                            noTaxeEntreprise, data.GetDecimal(5), data.GetInt32(6), data.GetInt32(7), data.GetInt32(8),
                            Convert.ToBoolean(data.GetInt16(9)), Convert.ToBoolean(data.GetInt16(10)), numDossier)
                        { Ordre = data.GetInt16(12) };

                        lstTaxes.Add(taxe);
                    }

                    c.MySqlCommande.Connection.Close();

                    // Clearing the parameters leaves the shared command free for another statement
                    // that declares @idgr again.
                    c.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Same mapping as the private loader, but on the caller's command. The caller must
            /// open its connection beforehand and have no other reader open on it. The reader is
            /// disposed and the parameters cleared, so the same command can load several groups in
            /// a row.
            /// </summary>
            public void GetLstTaxe(MySqlCommand commande)
            {
                commande.Parameters.Add("@idgr", MySqlDbType.Int32).Value = IdGroupe;
                commande.CommandText = "select t.*, dtl.ordre from taxe_s_groupe_detail as dtl join taxe_s as t " +
                        "on t.idtaxe = dtl.idtaxe " +
                        "where dtl.idtaxe_groupe = @idgr " +
                        "order by dtl.ordre;";

                var data = commande.ExecuteReader();

                lstTaxes = new List<Taxe>();

                while (data.Read())
                {
                    var noTaxeEntreprise = string.Empty;
                    if (!data.IsDBNull(4))
                        noTaxeEntreprise = data.GetString(4);

                    var numDossier = string.Empty;
                    if (!data.IsDBNull(11))
                        numDossier = data.GetString(11);


                    var taxe = new Taxe(data.GetInt32(0), data.GetString(1), data.GetString(2), data.GetString(3),
                        noTaxeEntreprise, data.GetDecimal(5), data.GetInt32(6), data.GetInt32(7), data.GetInt32(8),
                        Convert.ToBoolean(data.GetInt16(9)), Convert.ToBoolean(data.GetInt16(10)), numDossier)
                    { Ordre = data.GetInt16(12) };

                    lstTaxes.Add(taxe);
                }

                data.Dispose();

                commande.Parameters.Clear();
            }

            /// <summary>
            /// Inserts the group with null as the first value, so the database supplies the key.
            /// The values are positional and must follow the column order of taxe_s_groupe.
            /// </summary>
            public void Insert()
            {
                using (var c = new Connexion(true))
                {
                    var commande = c.MySqlCommande;
                    commande.Parameters.Add("@num", MySqlDbType.String).Value = Numero;
                    commande.Parameters.Add("@descrip", MySqlDbType.String).Value = Description;
                    commande.Parameters.Add("@abr", MySqlDbType.String).Value = Abreviation;
                    commande.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToInt16(Actif);
                    commande.Parameters.Add("@idPays", MySqlDbType.Int32).Value = IdPays;
                    commande.Parameters.Add("@idProv", MySqlDbType.Int32).Value = IdProvince;
                    commande.CommandText = "insert into taxe_s_groupe values(null, @num, @descrip, @abr, @actif, @idPays, @idProv);";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();

                    commande.Parameters.Clear();

                    // The generated key is copied into IdGroupe so that later Update, Delete or
                    // detail calls target the new row.
                    IdGroupe = Convert.ToInt32(commande.LastInsertedId);
                }
            }

            /// <summary>
            /// Updates every editable field except numero, which changes only through UpdateNumero.
            /// </summary>
            public void Update()
            {
                using (var c = new Connexion(true))
                {
                    var commande = c.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdGroupe;
                    commande.Parameters.Add("@descrip", MySqlDbType.String).Value = Description;
                    commande.Parameters.Add("@abr", MySqlDbType.String).Value = Abreviation;
                    commande.Parameters.Add("@actif", MySqlDbType.Int16).Value = Convert.ToInt16(Actif);
                    commande.Parameters.Add("@idPays", MySqlDbType.Int32).Value = IdPays;
                    commande.Parameters.Add("@idProv", MySqlDbType.Int32).Value = IdProvince;
                    commande.CommandText = "update taxe_s_groupe set description = @descrip, abreviation = @abr, actif = @actif, " +
                        "idpays = @idPays, idProvince = @idProv where idtaxe_groupe = @id;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Writes the new number to the database only. The Numero property has no setter and
            /// keeps its old value.
            /// </summary>
            public void UpdateNumero(string numero)
            {
                using (var c = new Connexion(true))
                {
                    var commande = c.MySqlCommande;
                    commande.Parameters.Add("@idGr", MySqlDbType.Int32).Value = IdGroupe;
                    commande.Parameters.Add("@num", MySqlDbType.String).Value = numero;
                    commande.CommandText = "update taxe_s_groupe set numero = @num where idtaxe_groupe = @idGr;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Removes the group row and all its detail rows in one batch. The taxes themselves
            /// stay in taxe_s. References elsewhere are reported by EstUtilise, which this method
            /// does not call.
            /// </summary>
            public void Delete()
            {
                using (var c = new Connexion(true))
                {
                    var commande = c.MySqlCommande;
                    commande.Parameters.Add("@idGr", MySqlDbType.Int32).Value = IdGroupe;
                    commande.CommandText = "delete from taxe_s_groupe where idtaxe_groupe = @idGr; " +
                        "delete from taxe_s_groupe_detail where idtaxe_groupe = @idGr;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();

                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// True when any client, order, supplier, supplier invoice, payable, receivable or
            /// transaction references the group. The final limit 1 applies to the whole union, so
            /// the query stops at the first match; only HasRows is read.
            /// </summary>
            public bool EstUtilise()
            {
                using (var c = new Connexion(true))
                {
                    var commande = c.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdGroupe;
                    commande.CommandText = "select idclient from client_s where idtaxe_groupe = @id " +
                        "union all " +
                        "select id from commande where nogroupetaxes = @id " +
                        "union all " +
                        "select idfournisseur from fournisseur_s where idtaxe_groupe = @id " +
                        "union all " +
                        "select idfacture from fournisseur_s_facture where idtaxe_groupe = @id " +
                        "union all " +
                        "select idpayable from payable where idgroupe_taxe_defaut = @id " +
                        "union all " +
                        "select idrecevable from recevable where idgroupe_taxe_defaut = @id " +
                        "union all " +
                        "select idtransactions from transactions where idtaxe_groupe = @id " +
                        "limit 1;";

                    commande.Connection.Open();
                    var rowsReturned = commande.ExecuteReader().HasRows;

                    commande.Connection.Close();
                    commande.Parameters.Clear();

                    return rowsReturned;
                }
            }

            /// <summary>
            /// Mobile counterpart of the lazy loader. It connects to the given database and
            /// address, because LstTaxes does not load on mobile, and maps the columns the same
            /// way, with ordre at index 12.
            /// </summary>
            public void GetLstTaxeMobile(string database, string address)
            {
                using (var c = new Connexion(database, address, true, 0))
                {
                    var commande = c.MySqlCommande;
                    commande.Parameters.Add("@idgr", MySqlDbType.Int32).Value = IdGroupe;
                    commande.CommandText = "select t.*, dtl.ordre from taxe_s_groupe_detail as dtl join taxe_s as t " +
                        "on t.idtaxe = dtl.idtaxe " +
                        "where dtl.idtaxe_groupe = @idgr " +
                        "order by dtl.ordre;";

                    commande.Connection.Open();
                    var data = commande.ExecuteReader();

                    lstTaxes = new List<Taxe>();

                    while (data.Read())
                    {
                        var noTaxeEntreprise = string.Empty;
                        if (!data.IsDBNull(4))
                            noTaxeEntreprise = data.GetString(4);

                        var numDossier = string.Empty;
                        if (!data.IsDBNull(11))
                            numDossier = data.GetString(11);


                        var taxe = new Taxe(data.GetInt32(0), data.GetString(1), data.GetString(2), data.GetString(3),
                            noTaxeEntreprise, data.GetDecimal(5), data.GetInt32(6), data.GetInt32(7), data.GetInt32(8),
                            Convert.ToBoolean(data.GetInt16(9)), Convert.ToBoolean(data.GetInt16(10)), numDossier)
                        { Ordre = data.GetInt16(12) };

                        lstTaxes.Add(taxe);
                    }

                    c.MySqlCommande.Connection.Close();

                    c.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Same as GetLstTaxe(MySqlCommand): it runs on the caller's already open connection,
            /// then disposes its reader and clears the parameters for reuse.
            /// </summary>
            public void GetLstTaxeMobile2(MySqlCommand commande)
            {
                commande.Parameters.Add("@idgr", MySqlDbType.Int32).Value = IdGroupe;
                commande.CommandText = "select t.*, dtl.ordre from taxe_s_groupe_detail as dtl join taxe_s as t " +
                        "on t.idtaxe = dtl.idtaxe " +
                        "where dtl.idtaxe_groupe = @idgr " +
                        "order by dtl.ordre;";

                var data = commande.ExecuteReader();

                lstTaxes = new List<Taxe>();

                while (data.Read())
                {
                    var noTaxeEntreprise = string.Empty;
                    if (!data.IsDBNull(4))
                        noTaxeEntreprise = data.GetString(4);

                    var numDossier = string.Empty;
                    if (!data.IsDBNull(11))
                        numDossier = data.GetString(11);


                    var taxe = new Taxe(data.GetInt32(0), data.GetString(1), data.GetString(2), data.GetString(3),
                        noTaxeEntreprise, data.GetDecimal(5), data.GetInt32(6), data.GetInt32(7), data.GetInt32(8),
                        Convert.ToBoolean(data.GetInt16(9)), Convert.ToBoolean(data.GetInt16(10)), numDossier)
                    { Ordre = data.GetInt16(12) };

                    lstTaxes.Add(taxe);
                }

                data.Dispose();

                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Parameter order matches columns 0 to 11 of taxe_s as the group loaders read them. Ordre
        /// is not a parameter and is set through an initializer.
        /// </summary>
        public Taxe(int idTaxe, string num,
            string descrip, string abr, string numTaxeEntreprise, decimal taux, int idComptePercue,
            int idComptePaye, int idDev, bool inclureDeclarationTPS, bool inclureDeclarationTVQ, string numDossier)
        {
            IdTaxe = idTaxe;
            Numero = num;
            Description = descrip;
            Abreviation = abr;
            NumeroTaxeEntreprise = numTaxeEntreprise;
            Taux = taux;
            IdComptePercue = idComptePercue;
            IdComptePaye = idComptePaye;
            IdDevise = idDev;
            InclureDeclarationTPS = inclureDeclarationTPS;
            InclureDeclarationTVQ = inclureDeclarationTVQ;
            NumeroDossier = numDossier;
        }

        /// <summary>
        /// Blank or whitespace-only enterprise and file numbers are stored as NULL, not as empty
        /// text. The two declaration flags are written as literal 0, and null as the first value
        /// lets the database generate the key.
        /// </summary>
        public void Insert()
        {
            if (string.IsNullOrWhiteSpace(NumeroTaxeEntreprise)) NumeroTaxeEntreprise = null;
            if (string.IsNullOrWhiteSpace(NumeroDossier)) NumeroDossier = null;

            using (var c = new Connexion(true))
            {
                var commande = c.MySqlCommande;
                commande.Parameters.Add("@num", MySqlDbType.String).Value = Numero;
                commande.Parameters.Add("@descrip", MySqlDbType.String).Value = Description;
                commande.Parameters.Add("@abr", MySqlDbType.String).Value = Abreviation;
                commande.Parameters.Add("@numTaxeEntreprise", MySqlDbType.String)
                    .Value = NumeroTaxeEntreprise;
                commande.Parameters.Add("@taux", MySqlDbType.Decimal).Value = Taux;
                commande.Parameters.Add("@idComptePercue", MySqlDbType.Int32).Value = IdComptePercue;
                commande.Parameters.Add("@idComptePaye", MySqlDbType.Int32).Value = IdComptePaye;
                commande.Parameters.Add("@idDevise", MySqlDbType.Int32).Value = IdDevise;
                commande.Parameters.Add("@numDossier", MySqlDbType.String)
                    .Value = NumeroDossier;
                commande.CommandText = "insert into taxe_s values(null, @num, @descrip, @abr, " +
                    "@numTaxeEntreprise, @taux, @idComptePercue, @idComptePaye, @idDevise, 0, 0, @numDossier);";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();

                commande.Parameters.Clear();

                // IdTaxe must hold the generated key before InsertDetailGroupe,
                // UpdateOrdreDansGroupe or the other group methods are called, since they bind it
                // as @idTx.
                IdTaxe = Convert.ToInt32(commande.LastInsertedId);
            }
        }

        /// <summary>
        /// Appends this tax at the end of the group. It reads the highest ordre and inserts max +
        /// 1: with orders 1, 2 and 3 the new link gets 4, and an empty group gives 1. It does not
        /// check ExistDansGroupe first.
        /// </summary>
        public void InsertDetailGroupe(int idGroupe)
        {
            using (var c = new Connexion(true))
            {
                var commande = c.MySqlCommande;
                commande.Parameters.Add("@idGr", MySqlDbType.Int32).Value = idGroupe;
                commande.CommandText = "select ordre from taxe_s_groupe_detail where idtaxe_groupe = @idGr " +
                    "order by ordre desc limit 1;";

                commande.Connection.Open();
                var data = commande.ExecuteReader();

                // Stays 0 when the group has no rows, so the increment below yields 1.
                var ordre = 0;

                if (data.Read())
                    ordre = data.GetInt16(0);

                ordre++;

                // The reader must be disposed before ExecuteNonQuery, because the same connection
                // cannot run a command while a reader is open on it.
                data.Dispose();

                // @idGr is still bound from the select, so only the order and the tax id are added
                // before the insert.
                commande.Parameters.Add("@ordre", MySqlDbType.Int16).Value = ordre;
                commande.Parameters.Add("@idTx", MySqlDbType.Int32).Value = IdTaxe;
                commande.CommandText = "insert into taxe_s_groupe_detail values(@idGr, @idTx, @ordre);";

                commande.ExecuteNonQuery();
                commande.Connection.Close();

                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Rewrites the editable fields. Blank numbers become NULL, as in Insert. Numero and the
        /// declaration flags are left out and have their own methods.
        /// </summary>
        public void Update()
        {
            if (string.IsNullOrWhiteSpace(NumeroTaxeEntreprise)) NumeroTaxeEntreprise = null;
            if (string.IsNullOrWhiteSpace(NumeroDossier)) NumeroDossier = null;

            using (var c = new Connexion(true))
            {
                var commande = c.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdTaxe;
                commande.Parameters.Add("@descrip", MySqlDbType.String).Value = Description;
                commande.Parameters.Add("@abr", MySqlDbType.String).Value = Abreviation;
                commande.Parameters.Add("@numTaxeEntreprise", MySqlDbType.String)
                    .Value = NumeroTaxeEntreprise;
                commande.Parameters.Add("@taux", MySqlDbType.Decimal).Value = Taux;
                commande.Parameters.Add("@idComptePercue", MySqlDbType.Int32).Value = IdComptePercue;
                commande.Parameters.Add("@idComptePaye", MySqlDbType.Int32).Value = IdComptePaye;
                commande.Parameters.Add("@idDev", MySqlDbType.Int32).Value = IdDevise;
                commande.Parameters.Add("@numDossier", MySqlDbType.String)
                    .Value = NumeroDossier;
                commande.CommandText = "update taxe_s set description = @descrip, abbreviation = @abr, " +
                    "numero_taxe_entreprise = @numTaxeEntreprise, taux = @taux, idcompte_percue = @idComptePercue, " +
                    "idcompte_paye = @idComptePaye, iddevise = @idDev, numero_dossier = @numDossier where idtaxe = @id;";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();

                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Runs the update through ExecuteScalar; its result is discarded. The Numero property is
        /// not updated.
        /// </summary>
        public void UpdateNumero(string num)
        {
            using (var c = new Connexion(true))
            {
                var commande = c.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdTaxe;
                commande.Parameters.Add("@num", MySqlDbType.String).Value = num;
                commande.CommandText = "update taxe_s set numero = @num where idtaxe = @id;";

                commande.Connection.Open();
                commande.ExecuteScalar();
                commande.Connection.Close();

                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Deletes only the taxe_s row; detail links to groups are not removed here. EstUtilise
        /// reports those links, along with exemption rows.
        /// </summary>
        public void Delete()
        {
            using (var c = new Connexion(true))
            {
                var commande = c.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdTaxe;
                commande.CommandText = "delete from taxe_s where idtaxe = @id;";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();

                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Removes this tax from one group, then renumbers the remaining members. Example: orders
        /// 1, 2 and 3 with the tax at 2 removed become 1 and 2.
        /// </summary>
        public void DeleteTaxeGroupeDetail(int idGroupe)
        {
            using (var c = new Connexion(true))
            {
                var commande = c.MySqlCommande;
                commande.Parameters.Add("@idGr", MySqlDbType.Int32).Value = idGroupe;
                commande.Parameters.Add("@idTx", MySqlDbType.Int32).Value = IdTaxe;
                commande.CommandText = "delete from taxe_s_groupe_detail where idtaxe_groupe = @idGr " +
                    "and idtaxe = @idTx;";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();

                commande.Parameters.Clear();
            }

            // Runs after the first connection is disposed; ResequencerOrdre opens its own.
            ResequencerOrdre(idGroupe);
        }

        /// <summary>
        /// True when this tax is already linked to the group. It can be checked before
        /// InsertDetailGroupe, which adds a link without looking.
        /// </summary>
        public bool ExistDansGroupe(int idGroupe)
        {
            using (var c = new Connexion(true))
            {
                var commande = c.MySqlCommande;
                commande.Parameters.Add("@idGr", MySqlDbType.Int32).Value = idGroupe;
                commande.Parameters.Add("@idTx", MySqlDbType.Int32).Value = IdTaxe;
                commande.CommandText = "select idtaxe from taxe_s_groupe_detail where idtaxe_groupe = @idGr " +
                    "and idtaxe = @idTx;";

                commande.Connection.Open();
                var query =  commande.ExecuteReader().HasRows;
                commande.Connection.Close();

                commande.Parameters.Clear();

                return query;
            }
        }

        /// <summary>
        /// Sets one link's order directly without shifting the others. The caller picks values that
        /// keep the group's sequence consistent, since the loaders sort by ordre.
        /// </summary>
        public void UpdateOrdreDansGroupe(int idGroupe, int ordre)
        {
            using (var c = new Connexion(true))
            {
                var commande = c.MySqlCommande;
                commande.Parameters.Add("@idGr", MySqlDbType.Int32).Value = idGroupe;
                commande.Parameters.Add("@idTx", MySqlDbType.Int32).Value = IdTaxe;
                commande.Parameters.Add("@ordre", MySqlDbType.Int16).Value = ordre;
                commande.CommandText = "update taxe_s_groupe_detail set ordre = @ordre where idtaxe_groupe = @idGr " +
                    "and idtaxe = @idTx;";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();

                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// True when an exemption for a client, supplier or receivable, or a group detail row,
        /// references the tax. The trailing limit 1 covers the whole union.
        /// </summary>
        public bool EstUtilise()
        {
            using (var c = new Connexion(true))
            {
                var commande = c.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdTaxe;
                commande.CommandText = "select idtaxe from client_s_exemption where idtaxe = @id " +
                    "union all " +
                    "select idtaxe from fournisseur_s_exemption where idtaxe = @id " +
                    "union all " +
                    "select idtaxe from recevable_exemption where idtaxe = @id " +
                    "union all " +
                    "select idtaxe from taxe_s_groupe_detail where idtaxe = @id limit 1;";

                commande.Connection.Open();
                var rowsReturned = commande.ExecuteReader().HasRows;

                commande.Connection.Close();
                commande.Parameters.Clear();

                return rowsReturned;
            }
        }

        /// <summary>
        /// Stores the flag as 0 or 1 in the database only. The read-only InclureDeclarationTPS
        /// keeps its old value until the tax is loaded again.
        /// </summary>
        public void UpdateDeclarationTPS(bool tps)
        {
            using (var c = new Connexion(true))
            {
                var commande = c.MySqlCommande;
                commande.Parameters.Add("@idTx", MySqlDbType.Int32).Value = IdTaxe;
                commande.Parameters.Add("@tps", MySqlDbType.Int16).Value = Convert.ToInt16(tps);
                commande.CommandText = "update taxe_s set inclure_declaration_tps = @tps where idtaxe = @idTx;";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();

                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Same as UpdateDeclarationTPS for the second flag: the database column changes, the
        /// property does not.
        /// </summary>
        public void UpdateDeclarationTVQ(bool tvq)
        {
            using (var c = new Connexion(true))
            {
                var commande = c.MySqlCommande;
                commande.Parameters.Add("@idTx", MySqlDbType.Int32).Value = IdTaxe;
                commande.Parameters.Add("@tvq", MySqlDbType.Int16).Value = Convert.ToInt16(tvq);
                commande.CommandText = "update taxe_s set inclure_declaration_tvq = @tvq where idtaxe = @idTx;";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();

                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Renumbers a group's links to 1..n in their current order. It first collects the tax ids
        /// sorted by ordre, then runs one update per id. Example: remaining orders 1, 3 and 4
        /// become 1, 2 and 3.
        /// </summary>
        private void ResequencerOrdre(int idGroupe)
        {
            using (var c = new Connexion(true))
            {
                var commande = c.MySqlCommande;
                commande.Parameters.Add("@idGr", MySqlDbType.Int32).Value = idGroupe;
                // @idTx and @ordre are declared here without values and filled for each row in the
                // loop, so the update text is set only once.
                commande.Parameters.Add("@idTx", MySqlDbType.Int32);
                commande.Parameters.Add("@ordre", MySqlDbType.Int16);
                commande.CommandText = "select idtaxe from taxe_s_groupe_detail where idtaxe_groupe = @idGr order by ordre;";

                commande.Connection.Open();
                var data = commande.ExecuteReader();

                var lstIdTaxes = new List<int>();

                while (data.Read())
                    lstIdTaxes.Add(data.GetInt32(0));

                // The reader must be closed before the updates run on the same connection.
                data.Close();

                commande.CommandText = "update taxe_s_groupe_detail set ordre = @ordre where idtaxe_groupe = @idGr " +
                    "and idtaxe = @idTx;";

                var i = 0;
                foreach (var idTaxe in lstIdTaxes)
                {
                    // Incremented before use, so numbering starts at 1, the same start
                    // InsertDetailGroupe gives an empty group.
                    i++;

                    commande.Parameters["@idTx"].Value = idTaxe;
                    commande.Parameters["@ordre"].Value = i;

                    commande.ExecuteNonQuery();
                }

                commande.Connection.Close();

                commande.Parameters.Clear();
            }
        }
    }
}
