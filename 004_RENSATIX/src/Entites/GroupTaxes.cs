/*
 * Maps tax groups and their member taxes to MySQL tables. GroupTaxes rows live in groupetaxes,
 * each GroupeTaxeTaxe row in groupetaxes_detail points back to a group id, and Taxe rows live in
 * taxe. Static readers build objects from select * by column position, and the group readers close
 * their connection before filling LstTaxes through GroupeTaxeTaxe.GetLstTaxesParIdGrTax.
 * GroupTaxes and its nested Taxe share one static ConnexionMySQL, while GroupeTaxeTaxe holds its
 * own, and parameters added to a shared command stay on it until ViderParametres runs. A new group
 * is saved with Insert and given its id by AttribuerIdApresCreation; only then can Update or
 * UpdatePaysProvince target its row.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

namespace RENSATIX.Entites
{
    /// <summary>
    /// A tax group identified by an abbreviation, tied to a country and province, and holding an
    /// ordered list of its detail taxes.
    /// </summary>
    public class GroupTaxes
    {
        /// <summary>
        /// Read-only from outside; it is set only by the constructor or by AttribuerIdApresCreation
        /// after an insert.
        /// </summary>
        int idGroupTaxes;
        /// <summary>
        /// Static, so every GroupTaxes instance, every static reader here and the nested Taxe class
        /// all issue commands through this one object and its one parameter collection.
        /// </summary>
        static ConnexionMySQL connexion = new ConnexionMySQL();

        string abreviation;
        string description;
        /// <summary>
        /// Stays null on an object built with the constructor alone; only the static readers or a
        /// caller through LstTaxes fill it.
        /// </summary>
        List<GroupeTaxeTaxe> lstTaxes;

        #region Getter / Setter
        public int IdGroupTaxes
        {
            get { return idGroupTaxes; }
        }

        public string Abreviation
        {
            get
            {
                return abreviation;
            }
            set
            {
                abreviation = value;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }

        /// <summary>
        /// Stored as a small integer column and cast to and from the enum by the readers and by
        /// UpdatePaysProvince.
        /// </summary>
        public Parametre.Pays Pays { get; set; }

        public int IdProvince { get; set; }

        public List<GroupeTaxeTaxe> LstTaxes
        {
            get
            {
                return lstTaxes;
            }

            set
            {
                lstTaxes = value;
            }
        }
        #endregion

        /// <summary>
        /// Sets only the id; abbreviation, description, country, province and tax list keep their
        /// defaults until assigned.
        /// </summary>
        public GroupTaxes(int idGroupTaxes)
        {
            this.idGroupTaxes = idGroupTaxes;
        }

        /// <summary>
        /// The id column receives null and the pays and idprovince columns receive 0. The object's
        /// own Pays and IdProvince are not written here, so UpdatePaysProvince has to follow once
        /// the id is known.
        /// </summary>
        public void Insert()
        {
            connexion.Commande.Parameters.Add("@abr", MySqlConnector.MySqlDbType.String).Value = abreviation;
            connexion.Commande.Parameters.Add("@descrip", MySqlConnector.MySqlDbType.String).Value = description;

            connexion.Commande.CommandText = "insert into groupetaxes values(null, @abr, @descrip, 0, 0);";

            connexion.Ouvrir();
            connexion.ExecuteNonQuery();
            connexion.Fermer();
            // Removes @abr and @descrip so they do not remain on the shared command for the next
            // query.
            connexion.ViderParametres();
        }

        /// <summary>
        /// Reads the highest group id in the table and stores it on this object. It must run right
        /// after Insert, and it yields this row's id only if no other group was inserted in
        /// between.
        /// </summary>
        public void AttribuerIdApresCreation()
        {
            connexion.Commande.CommandText = "select max(idgroupetaxes) from groupetaxes;";
            connexion.Ouvrir();
            idGroupTaxes = (int)connexion.Commande.ExecuteScalar();
            connexion.Fermer();
        }

        /// <summary>
        /// Writes only abbreviation and description, and finds the row by the id held in memory. A
        /// new object therefore needs AttribuerIdApresCreation first, or the where clause targets
        /// id 0.
        /// </summary>
        public void Update()
        {
            connexion.Commande.Parameters.Add("@abr", MySqlConnector.MySqlDbType.String).Value = abreviation;
            connexion.Commande.Parameters.Add("@descrip", MySqlConnector.MySqlDbType.String).Value = description;

            connexion.Commande.CommandText = "update groupetaxes set abreviation = @abr, description = @descrip where idgroupetaxes = " + idGroupTaxes + ";";

            connexion.Ouvrir();
            connexion.ExecuteNonQuery();
            connexion.Fermer();
            connexion.ViderParametres();
        }

        /// <summary>
        /// Converts the enum to its integer value and binds it as Int16. The province is bound as
        /// Int32, and the row is found by the id held in memory.
        /// </summary>
        public void UpdatePaysProvince()
        {
            connexion.Commande.Parameters.Add("@pays", MySqlConnector.MySqlDbType.Int16).Value = (int)Pays;
            connexion.Commande.Parameters.Add("@idProv", MySqlConnector.MySqlDbType.Int32).Value = IdProvince;

            connexion.Commande.CommandText = "update groupetaxes set pays = @pays, idprovince = @idProv where idgroupetaxes = " + idGroupTaxes + ";";

            connexion.Ouvrir();
            connexion.ExecuteNonQuery();
            connexion.Fermer();
            connexion.ViderParametres();
        }

        /// <summary>
        /// Uses LIKE, so % and _ in abr act as wildcards; for example, "TP%" matches every
        /// abbreviation starting with TP. Only the first matching row is read, and 0 is returned
        /// when nothing matches.
        /// </summary>
        public static int GetIdGroupTaxParAbreviation(string abr)
        {
            connexion.Commande.Parameters.Add("@abr", MySqlConnector.MySqlDbType.String).Value = abr;
            connexion.Commande.CommandText = "select idgroupetaxes from groupetaxes where abreviation like @abr;";
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();
            int idGrTax = 0;

            // Column 0 is the only selected column, idgroupetaxes.
            if (reader.Read()) idGrTax = reader.GetInt32(0);

            connexion.Fermer();
            return idGrTax;
        }

        /// <summary>
        /// Returns null when no row has that id. Otherwise it returns a fully loaded group,
        /// including its detail taxes.
        /// </summary>
        public static GroupTaxes GetGrTaxParId(int idGrTax)
        {
            connexion.Commande.CommandText = "select * from groupetaxes where idgroupetaxes = " + idGrTax + ";";
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();
            GroupTaxes grTax = null;

            if (reader.Read())
            {
                // Columns are read by position: 0 id, 1 abbreviation, 2 description, 3 country as
                // a small integer, 4 province id. A change to the table's column order shifts
                // these reads.
                grTax = new GroupTaxes(reader.GetInt32(0));
                grTax.abreviation = reader.GetString(1);
                grTax.description = reader.GetString(2);

                grTax.Pays = (Parametre.Pays)reader.GetInt16(3);
                grTax.IdProvince = reader.GetInt32(4);
            }

            // The reader is finished and the connection is closed before the detail query runs, so
            // the two reads never overlap.
            connexion.Fermer();

            // Skipped when no group was found, so the null return is never dereferenced.
            if (grTax != null) grTax.lstTaxes = GroupTaxes.GroupeTaxeTaxe.GetLstTaxesParIdGrTax(grTax.idGroupTaxes);

            return grTax;
        }

        /// <summary>
        /// Same loading as GetGrTaxParId, but it matches the abbreviation with = rather than the
        /// LIKE used by GetIdGroupTaxParAbreviation, so wildcards are taken literally.
        /// </summary>
        public static GroupTaxes GetGrTaxParAbreviation(string abr)
        {
            connexion.Commande.Parameters.Add("@abr", MySqlConnector.MySqlDbType.String).Value = abr;

            connexion.Commande.CommandText = "select * from groupetaxes where abreviation = @abr;";
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();
            GroupTaxes grTax = null;

            if (reader.Read())
            {
                grTax = new GroupTaxes(reader.GetInt32(0));
                grTax.abreviation = reader.GetString(1);
                grTax.description = reader.GetString(2);
                grTax.Pays = (Parametre.Pays)reader.GetInt16(3);
                grTax.IdProvince = reader.GetInt32(4);
            }

            connexion.Fermer();

            if (grTax != null) grTax.lstTaxes = GroupTaxes.GroupeTaxeTaxe.GetLstTaxesParIdGrTax(grTax.idGroupTaxes);

            return grTax;
        }

        /// <summary>
        /// Works in two passes: it first reads every group row and closes the connection, then runs
        /// one detail query per group. With 3 groups, that is 1 + 3 = 4 queries, and an empty table
        /// returns an empty list after a single query.
        /// </summary>
        public static List<GroupTaxes> GetLstGroupesTaxes()
        {
            connexion.Commande.CommandText = "select * from groupetaxes;";
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();
            List<GroupTaxes> lstGrTaxes = new List<GroupTaxes>();

            while (reader.Read())
            {
                GroupTaxes grTax = new GroupTaxes(reader.GetInt32(0));
                grTax.abreviation = reader.GetString(1);
                grTax.description = reader.GetString(2);
                grTax.Pays = (Parametre.Pays)reader.GetInt16(3);
                grTax.IdProvince = reader.GetInt32(4);

                lstGrTaxes.Add(grTax);
            }
            connexion.Fermer();

            // Runs only after Fermer, so each detail query starts with the group reader already
            // done.
            foreach(GroupTaxes grTax in lstGrTaxes)
            {
                grTax.lstTaxes = GroupTaxes.GroupeTaxeTaxe.GetLstTaxesParIdGrTax(grTax.idGroupTaxes);
            }

            return lstGrTaxes;
        }


        /// <summary>
        /// One tax line inside a group, holding its number, rate, taxable flag, display order and
        /// two account strings, vente and achat.
        /// </summary>
        public class GroupeTaxeTaxe
        {
            int idGroupTaxesDetail;
            int idGroupTaxes;
            string numero;
            string description;
            string vente;
            string achat;
            /// <summary>
            /// Kept as double here, while the nested Taxe class keeps its rate as decimal.
            /// </summary>
            double taxeRate;
            bool estTaxable;
            /// <summary>
            /// Position of the line within its group; GetLstTaxesParIdGrTax sorts by this value.
            /// </summary>
            int ordre;

            /// <summary>
            /// A separate static connection from the outer class's one, shared by all
            /// GroupeTaxeTaxe instances and their static methods.
            /// </summary>
            static ConnexionMySQL connexion = new ConnexionMySQL();

            #region Getter / Setter
            public int IdGroupTaxes
            {
                get { return idGroupTaxes; }
            }

            public int IdGroupTaxesDetail
            {
                get { return idGroupTaxesDetail; }
            }

            public string Numero
            {
                get { return numero; }
            }

            public string Description
            {
                get
                {
                    return description;
                }

                set
                {
                    description = value;
                }
            }

            public double TaxeRate
            {
                get
                {
                    return taxeRate;
                }

                set
                {
                    taxeRate = value;
                }
            }

            public bool EstTaxable
            {
                get
                {
                    return estTaxable;
                }

                set
                {
                    estTaxable = value;
                }
            }

            public int Ordre
            {
                get
                {
                    return ordre;
                }

                set
                {
                    ordre = value;
                }
            }

            public string Vente
            {
                get
                {
                    return vente;
                }

                set
                {
                    vente = value;
                }
            }

            public string Achat
            {
                get
                {
                    return achat;
                }

                set
                {
                    achat = value;
                }
            }
            #endregion

            /// <summary>
            /// Fixes the three values that have no setter: detail id, owning group id and number.
            /// Rate, flag, description, order and accounts are assigned afterwards.
            /// </summary>
            public GroupeTaxeTaxe(int idGroupTaxesDetail, int idGroupTaxes, string num)
            {
                this.idGroupTaxes = idGroupTaxes;
                this.idGroupTaxesDetail = idGroupTaxesDetail;
                numero = num;
            }

            /// <summary>
            /// Binds every field except the detail id, which goes in as null. idGroupTaxes must
            /// already hold the owning group's real id, so a new group needs its own
            /// AttribuerIdApresCreation before its lines are inserted.
            /// </summary>
            public void Insert()
            {
                connexion.Commande.Parameters.Add("@idGrTax", MySqlConnector.MySqlDbType.Int32).Value = idGroupTaxes;
                connexion.Commande.Parameters.Add("@num", MySqlConnector.MySqlDbType.String).Value = numero;
                connexion.Commande.Parameters.Add("@taxRate", MySqlConnector.MySqlDbType.Double).Value = taxeRate;
                // The bool is bound to an Int16 parameter, matching the small integer column that
                // the readers turn back into a bool.
                connexion.Commande.Parameters.Add("@estTaxable", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToBoolean(estTaxable);
                connexion.Commande.Parameters.Add("@descrip", MySqlConnector.MySqlDbType.String).Value = description;
                connexion.Commande.Parameters.Add("@ordre", MySqlConnector.MySqlDbType.Int32).Value = Ordre;
                connexion.Commande.Parameters.Add("@vente", MySqlConnector.MySqlDbType.String).Value = vente;
                connexion.Commande.Parameters.Add("@achat", MySqlConnector.MySqlDbType.String).Value = achat;

                connexion.Commande.CommandText = "insert into groupetaxes_detail values(null, @idGrTax, @num, @taxRate, @estTaxable, @descrip, @ordre, @vente, @achat);";
                connexion.Ouvrir();
                connexion.ExecuteNonQuery();
                connexion.Fermer();
                connexion.ViderParametres();
            }

            public void Update()
            {
                connexion.Commande.Parameters.Add("@num", MySqlConnector.MySqlDbType.String).Value = numero;
                connexion.Commande.Parameters.Add("@taxRate", MySqlConnector.MySqlDbType.Double).Value = taxeRate;
                connexion.Commande.Parameters.Add("@estTaxable", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToBoolean(estTaxable);
                connexion.Commande.Parameters.Add("@descrip", MySqlConnector.MySqlDbType.String).Value = description;
                connexion.Commande.Parameters.Add("@ordre", MySqlConnector.MySqlDbType.Int32).Value = Ordre;
                connexion.Commande.Parameters.Add("@vente", MySqlConnector.MySqlDbType.String).Value = vente;
                connexion.Commande.Parameters.Add("@achat", MySqlConnector.MySqlDbType.String).Value = achat;

                // Rewrites every editable column of one detail row, found by idGroupTaxesDetail.
                // The owning group id is not part of the update, so a line cannot move to another
                // group this way.
                connexion.Commande.CommandText = "update groupetaxes_detail set numero = @num, taxrate = @taxRate, esttaxable = @estTaxable, description = @descrip, ordre = @ordre, vente = @vente, achat = @achat where idgroupetaxes_detail = " + idGroupTaxesDetail + ";";
                connexion.Ouvrir();
                connexion.ExecuteNonQuery();
                connexion.Fermer();
                connexion.ViderParametres();
            }

            /// <summary>
            /// Returns the group's lines sorted by ordre, or an empty list when the group has none.
            /// </summary>
            public static List<GroupeTaxeTaxe> GetLstTaxesParIdGrTax(int idGrTax)
            {
                connexion.Commande.CommandText = "select * from groupetaxes_detail where idgrouptaxes = " + idGrTax + " order by ordre;";
                connexion.Ouvrir();
                MySqlDataReader reader = connexion.ExecuteReader();
                List<GroupeTaxeTaxe> lstTaxes = new List<GroupeTaxeTaxe>();

                while (reader.Read())
                {
                    // Columns by position: 0 detail id, 1 group id, 2 number, 3 rate, 4 taxable
                    // flag, 5 description, 6 order, 7 sales account, 8 purchase account.
                    GroupeTaxeTaxe grTax = new GroupeTaxeTaxe(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2));
                    // Read as float and widened to the double field.
                    grTax.taxeRate = reader.GetFloat(3);
                    // Any nonzero value becomes true; for example, 1 gives true and 0 gives false.
                    grTax.estTaxable = Convert.ToBoolean(reader.GetInt16(4));
                    grTax.description = reader.GetString(5);
                    grTax.Ordre = reader.GetInt32(6);
                    grTax.vente = reader.GetString(7);
                    grTax.achat = reader.GetString(8);

                    lstTaxes.Add(grTax);
                }

                connexion.Fermer();

                return lstTaxes;
            }

            /// <summary>
            /// Same pattern as the group version: it stores the highest detail id in the table, so
            /// it must follow Insert directly.
            /// </summary>
            public void AttribuerIdApresCreation()
            {
                connexion.Commande.CommandText = "select max(idgroupetaxes_detail) from groupetaxes_detail;";
                connexion.Ouvrir();
                idGroupTaxesDetail = (int)connexion.Commande.ExecuteScalar();
                connexion.Fermer();
            }

            /// <summary>
            /// Writes only the order column. The statement is built from the two integers directly,
            /// so it adds no parameters.
            /// </summary>
            public void UpdateOrdre()
            {
                connexion.Commande.CommandText = "update groupetaxes_detail set ordre = " + ordre + " where idgroupetaxes_detail = " + idGroupTaxesDetail + ";";
                connexion.Ouvrir();
                connexion.ExecuteNonQuery();
                connexion.Fermer();
            }

            /// <summary>
            /// Loads one line by its detail id, or returns null if none exists. Unlike the group
            /// readers, the result carries no related list.
            /// </summary>
            public static GroupeTaxeTaxe GetTaxeParId(int idGrTaxDtl)
            {
                connexion.Commande.CommandText = "select * from groupetaxes_detail where idgroupetaxes_detail = " + idGrTaxDtl + ";";
                connexion.Ouvrir();
                MySqlDataReader reader = connexion.ExecuteReader();
                GroupeTaxeTaxe grTaxDtl = null;

                if(reader.Read())
                {
                    grTaxDtl = new GroupeTaxeTaxe(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2));
                    grTaxDtl.taxeRate = reader.GetFloat(3);
                    grTaxDtl.estTaxable = Convert.ToBoolean(reader.GetInt16(4));
                    grTaxDtl.description = reader.GetString(5);
                    grTaxDtl.Ordre = reader.GetInt32(6);
                    grTaxDtl.vente = reader.GetString(7);
                    grTaxDtl.achat = reader.GetString(8);
                }

                connexion.Fermer();
                return grTaxDtl;
            }

            /// <summary>
            /// Finds a line by number inside one group only, using exact equality on the number; it
            /// returns null when there is no match.
            /// </summary>
            public static GroupeTaxeTaxe GetTaxeParNumEtIdGroupTaxe(string num, int idGrTax)
            {
                connexion.Commande.Parameters.Add("@num", MySqlConnector.MySqlDbType.String).Value = num;
                connexion.Commande.CommandText = "select * from groupetaxes_detail where numero = @num and idgrouptaxes = " + idGrTax + ";";
                connexion.Ouvrir();
                MySqlDataReader reader = connexion.ExecuteReader();
                GroupeTaxeTaxe grTaxDtl = null;

                if (reader.Read())
                {
                    grTaxDtl = new GroupeTaxeTaxe(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2));
                    grTaxDtl.taxeRate = reader.GetFloat(3);
                    grTaxDtl.estTaxable = Convert.ToBoolean(reader.GetInt16(4));
                    grTaxDtl.description = reader.GetString(5);
                    grTaxDtl.Ordre = reader.GetInt32(6);
                    grTaxDtl.vente = reader.GetString(7);
                    grTaxDtl.achat = reader.GetString(8);
                }

                connexion.Fermer();
                return grTaxDtl;
            }

            /// <summary>
            /// Uses LIKE with limit 1, so it returns the sales account of the first row whose
            /// number matches the pattern, across all groups. It returns string.Empty when nothing
            /// matches.
            /// </summary>
            public static string GetCompteVenteParNumero(string num)
            {
                connexion.Commande.Parameters.Add("@num", MySqlConnector.MySqlDbType.String).Value = num;
                connexion.Commande.CommandText = "select vente from groupetaxes_detail where numero like @num limit 1;";
                connexion.Ouvrir();
                MySqlDataReader reader = connexion.ExecuteReader();
                string compteVente = string.Empty;

                if (reader.Read()) compteVente = reader.GetString(0);

                connexion.Fermer();
                // Clears @num so the shared detail command starts the next query without it.
                connexion.ViderParametres();
                return compteVente;
            }

            /// <summary>
            /// Returns one entry per detail row with no sort or de-duplication, so an account used
            /// by two lines appears twice.
            /// </summary>
            public static List<string> GetLstNumCompteVente()
            {
                connexion.Commande.CommandText = "select vente from groupetaxes_detail;";
                connexion.Ouvrir();
                MySqlDataReader reader = connexion.ExecuteReader();
                List<string> lstNumCpt = new List<string>();

                while(reader.Read())
                {
                    lstNumCpt.Add(reader.GetString(0));
                }

                connexion.Fermer();
                return lstNumCpt;
            }
        }

        /// <summary>
        /// A standalone tax record in the taxe table, with a decimal rate. It runs its commands on
        /// the outer class's static connexion, sharing its parameters with GroupTaxes.
        /// </summary>
        public class Taxe
        {
            int idTaxe;
            string numero;
            string description;
            string abreviation;
            /// <summary>
            /// Decimal here, and read with GetDecimal, unlike the double rate on GroupeTaxeTaxe.
            /// </summary>
            decimal taxRate;

            #region Getter / Setter
            public int IdTaxe
            {
                get
                {
                    return idTaxe;
                }
            }

            public string Numero
            {
                get { return numero; }
            }

            public string Description
            {
                get
                {
                    return description;
                }

                set
                {
                    description = value;
                }
            }

            public string Abreviation
            {
                get
                {
                    return abreviation;
                }

                set
                {
                    abreviation = value;
                }
            }

            public decimal TaxRate
            {
                get
                {
                    return taxRate;
                }

                set
                {
                    taxRate = value;
                }
            }
            #endregion

            /// <summary>
            /// The only way to set idTaxe and numero, which are read-only afterwards.
            /// </summary>
            public Taxe(int idTaxe, string num, string descrip, string abr,  decimal rate)
            {
                this.idTaxe = idTaxe;
                numero = num;
                description = descrip;
                abreviation = abr;

                taxRate = rate;
            }

            /// <summary>
            /// A null description or abbreviation is replaced by an empty string before binding, so
            /// those columns receive "" rather than a database null.
            /// </summary>
            public void Insert()
            {
                if (description == null) description = string.Empty;
                if (abreviation == null) abreviation = string.Empty;
                connexion.Commande.Parameters.Add("@num", MySqlConnector.MySqlDbType.String).Value = numero;
                connexion.Commande.Parameters.Add("@descrip", MySqlConnector.MySqlDbType.String).Value = description;
                connexion.Commande.Parameters.Add("@abr", MySqlConnector.MySqlDbType.String).Value = abreviation;
                connexion.Commande.Parameters.Add("@rate", MySqlConnector.MySqlDbType.Decimal).Value = taxRate;

                connexion.Commande.CommandText = "insert into taxe values(null, @num, @descrip, @abr, @rate);";
                connexion.ExecuteNonQuery();
            }

            /// <summary>
            /// Updates description, abbreviation and rate for the row whose id matches idTaxe; the
            /// number is never rewritten. Nulls become empty strings first, as in Insert.
            /// </summary>
            public void Update()
            {
                if (description == null) description = string.Empty;
                if (abreviation == null) abreviation = string.Empty;

                connexion.Commande.Parameters.Add("@idTax", MySqlConnector.MySqlDbType.Int32).Value = idTaxe;
                connexion.Commande.Parameters.Add("@descrip", MySqlConnector.MySqlDbType.String).Value = description;
                connexion.Commande.Parameters.Add("@abr", MySqlConnector.MySqlDbType.String).Value = abreviation;
                connexion.Commande.Parameters.Add("@rate", MySqlConnector.MySqlDbType.Decimal).Value = taxRate;

                connexion.Commande.CommandText = "update taxe set description = @descrip, abreviation = @abr, tax_rate = @rate where idtaxe = @idTax;";
                connexion.ExecuteNonQuery();
            }

            public static Taxe GetTaxeParNumero(string num)
            {
                connexion.Commande.Parameters.Add("@num", MySqlConnector.MySqlDbType.String).Value = num;
                connexion.Commande.CommandText = "select * from taxe where numero = @num;";
                MySqlDataReader reader = connexion.ExecuteReader();
                Taxe taxe = null;

                if (reader.Read())
                    taxe = new Taxe(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), reader.GetDecimal(4));

                connexion.Fermer();
                connexion.ViderParametres();

                return taxe;
            }

            public static Taxe GetTaxeParId(int idTaxe)
            {
                connexion.Commande.Parameters.Add("@idTaxe", MySqlConnector.MySqlDbType.Int32).Value = idTaxe;
                connexion.Commande.CommandText = "select * from taxe where idtaxe = @idTaxe;";
                MySqlDataReader reader = connexion.ExecuteReader();
                Taxe taxe = null;

                if (reader.Read())
                    taxe = new Taxe(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), reader.GetDecimal(4));

                connexion.Fermer();
                connexion.ViderParametres();

                return taxe;
            }

            /// <summary>
            /// Returns every row of taxe in the order the database returns them, or an empty list
            /// when the table is empty.
            /// </summary>
            public static List<Taxe> GetLstTaxes()
            {
                connexion.Commande.CommandText = "select * from taxe;";
                MySqlDataReader reader = connexion.ExecuteReader();
                List<Taxe> lstTaxes = new List<Taxe>();

                while (reader.Read())
                {
                    lstTaxes.Add(new Taxe(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), reader.GetDecimal(4)));
                }

                connexion.Fermer();
                return lstTaxes;
            }
        }
    }
}
