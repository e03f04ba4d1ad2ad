using System;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Represente une facture envoyee taxe
    /// </summary>
    public class TaxeFacture
    {
        /// <summary>
        /// Cet enumeration determine si une facture taxe est globale, progressive, forfaitaire ou directe
        /// </summary>

        public enum Type
        {
            globale,
            progressive,
            forfaitaire,
            directe
        }

        /// <summary>
        /// Each instance holds the cost and sale amounts of one invoice for one transaction line;
        /// the pair (Facture, IdLigneTransaction) is the key used by Update, Exist and GetDetail.
        /// </summary>
        public class DetailForfaitaire
        {
            private string facture;
            private int idLigneTransaction;
            private decimal coutantFacture;
            private decimal vendantFacture;
            /// <summary>
            /// Facture and IdLigneTransaction are read-only because they form the row key; changing
            /// them would make Update target a different row.
            /// </summary>
            public string Facture
            {
                get
                {
                    return facture;
                }
            }

            public int IdLigneTransaction { 
                get {
                    return idLigneTransaction;
                } 
            }

            public decimal CoutantFacture
            {
                get
                {
                    return coutantFacture;
                }
                set
                {
                    coutantFacture = value;
                }
            }

            public decimal VendantFacture
            {
                get
                {
                    return vendantFacture;
                }
                set
                {
                    vendantFacture = value;
                }
            }

            /// <summary>
            /// Cost and sale start at 0 until set, so an Insert straight after construction writes
            /// zero amounts.
            /// </summary>
            public DetailForfaitaire(string fact, int idLigneTransac)
            {
                this.facture = fact;
                this.idLigneTransaction = idLigneTransac;
            }

            /// <summary>
            /// Insere un detail forfaitaire
            /// </summary>
            public void Insert()
            {
                connexion.Commande.Parameters.Add("@fact", MySqlConnector.MySqlDbType.String).Value = this.facture;
                connexion.Commande.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = this.idLigneTransaction;
                connexion.Commande.Parameters.Add("@coutant", MySqlConnector.MySqlDbType.Decimal).Value = this.coutantFacture;
                connexion.Commande.Parameters.Add("@vendant", MySqlConnector.MySqlDbType.Decimal).Value = this.vendantFacture;
                // The values are positional, so their order must follow the column order of
                // detail_forfaitaire: invoice, transaction line, cost, sale.
                connexion.Commande.CommandText = "insert into detail_forfaitaire values(@fact, @idLigneTransac, @coutant, @vendant);";
                connexion.ExecuteNonQuery();
            }

            /// <summary>
            /// Insere un detail forfaitaire
            /// </summary>
            public void Insert(MySqlConnector.MySqlCommand commande)
            {
                commande.Parameters.Add("@fact", MySqlConnector.MySqlDbType.String).Value = this.facture;
                commande.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = this.idLigneTransaction;
                commande.Parameters.Add("@coutant", MySqlConnector.MySqlDbType.Decimal).Value = this.coutantFacture;
                commande.Parameters.Add("@vendant", MySqlConnector.MySqlDbType.Decimal).Value = this.vendantFacture;
                commande.CommandText = "insert into detail_forfaitaire values(@fact, @idLigneTransac, @coutant, @vendant);";
                commande.ExecuteNonQuery();
                // Without this Clear, the next call on the same command would add "@fact" a second
                // time.
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Modifie un detail forfaitaire
            /// </summary>
            public void Update()
            {
                connexion.Commande.Parameters.Add("@fact", MySqlConnector.MySqlDbType.String).Value = this.facture;
                connexion.Commande.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = this.idLigneTransaction;
                connexion.Commande.Parameters.Add("@coutant", MySqlConnector.MySqlDbType.Decimal).Value = this.coutantFacture;
                connexion.Commande.Parameters.Add("@vendant", MySqlConnector.MySqlDbType.Decimal).Value = this.vendantFacture;
                connexion.Commande.CommandText = "update detail_forfaitaire set coutant_facture = @coutant, vendant_facture = @vendant where facture = @fact and idlignetransaction = @idLigneTransac;";
                connexion.ExecuteNonQuery();
            }

            /// <summary>
            /// Modifie un detail forfaitaire
            /// </summary>
            public void Update(MySqlConnector.MySqlCommand commande)
            {
                commande.Parameters.Add("@fact", MySqlConnector.MySqlDbType.String).Value = this.facture;
                commande.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = this.idLigneTransaction;
                commande.Parameters.Add("@coutant", MySqlConnector.MySqlDbType.Decimal).Value = this.coutantFacture;
                commande.Parameters.Add("@vendant", MySqlConnector.MySqlDbType.Decimal).Value = this.vendantFacture;
                commande.CommandText = "update detail_forfaitaire set coutant_facture = @coutant, vendant_facture = @vendant where facture = @fact and idlignetransaction = @idLigneTransac;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Indique si un detail forfaitaire existe
            /// </summary>
            public bool Exist(MySqlConnector.MySqlCommand commande)
            {
                bool retour;
                commande.Parameters.Add("@fact", MySqlConnector.MySqlDbType.String).Value = this.facture;
                commande.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = this.idLigneTransaction;
                commande.CommandText = "select facture from detail_forfaitaire where facture = @fact and idlignetransaction = @idLigneTransac;";
                MySqlConnector.MySqlDataReader reader = commande.ExecuteReader();
                retour = reader.HasRows;
                // The reader must be disposed before the command runs anything else on the same
                // connection.
                reader.Dispose();
                commande.Parameters.Clear();
                return retour;
            }

            /// <summary>
            /// Charge un detail forfaitaire
            /// </summary>
            public static DetailForfaitaire GetDetail(string facture, int idLigneTransac)
            {
                connexion.Commande.Parameters.Add("@fact", MySqlConnector.MySqlDbType.String).Value = facture;
                connexion.Commande.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = idLigneTransac;
                connexion.Commande.CommandText = "select * from detail_forfaitaire where facture = @fact and idlignetransaction = @idLigneTransac;";
                MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
                DetailForfaitaire detail = null;
                if (reader.Read())
                {
                    // The column indexes 0 to 3 assume the table's column order: invoice, line,
                    // cost, sale.
                    detail = new DetailForfaitaire(reader.GetString(0), reader.GetInt32(1));
                    detail.coutantFacture = reader.GetDecimal(2);
                    detail.vendantFacture = reader.GetDecimal(3);
                }
                connexion.Fermer();
                connexion.ViderParametres();
                return detail;
            }

            /// <summary>
            /// Charge les details forfaitaires d'une ligne de transaction
            /// </summary>
            /// <param name="idLigneTransac">L'id de la Transaction de la facture</param>
            public static List<DetailForfaitaire> GetDetailParIdLigneTransac(int idLigneTransac)
            {
                connexion.Commande.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = idLigneTransac;
                connexion.Commande.CommandText = "select * from detail_forfaitaire where idlignetransaction = @idLigneTransac;";
                MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
                List<DetailForfaitaire> detail = new List<DetailForfaitaire>();
                while (reader.Read())
                {
                    DetailForfaitaire det = new DetailForfaitaire(reader.GetString(0), reader.GetInt32(1));
                    det.coutantFacture = reader.GetDecimal(2);
                    det.vendantFacture = reader.GetDecimal(3);
                    detail.Add(det);
                }
                connexion.Fermer();
                connexion.ViderParametres();
                return detail;
            }

            /// <summary>
            /// Charge les details forfaitaires d'une ligne de transaction
            /// </summary>
            /// <param name="idLigneTransac">L'id de la Transaction de la facture</param>
            public static List<DetailForfaitaire> GetDetailParIdLigneTransac(MySqlConnector.MySqlCommand commande, int idLigneTransac)
            {
                commande.Parameters.Add("@idLigneTransac", MySqlConnector.MySqlDbType.Int32).Value = idLigneTransac;
                commande.CommandText = "select * from detail_forfaitaire where idlignetransaction = @idLigneTransac;";
                MySqlConnector.MySqlDataReader reader = commande.ExecuteReader();
                List<DetailForfaitaire> detail = new List<DetailForfaitaire>();
                while (reader.Read())
                {
                    DetailForfaitaire det = new DetailForfaitaire(reader.GetString(0), reader.GetInt32(1));
                    det.coutantFacture = reader.GetDecimal(2);
                    det.vendantFacture = reader.GetDecimal(3);
                    detail.Add(det);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return detail;
            }

            /// <summary>
            /// Charger les totaux a partir d'une ligne de transaction de detail forfaitaire
            /// </summary>
            /// <param name="idLigneTransac">L'id de la Transaction de la facture</param>
            /// <returns>Un array de decimal avec les totaux. Index 0 = Total Coutant, Index 1 = Total Vendant</returns>
            public static decimal[] GetTotauxParIdLigneTransac(int idLigneTransac)
            {
                connexion.Commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idLigneTransac;
                connexion.Commande.CommandText = "select sum(dtl.coutant_facture), sum(dtl.vendant_facture) from detail_forfaitaire as dtl join transactions_facture as f on f.numero = dtl.facture and f.renverse is null where dtl.idlignetransaction = @id;";
                MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
                decimal[] retour = new decimal[2];
                // SUM over no rows gives one row of NULLs, which is why each column is tested; a
                // line without details yields {0, 0}.
                if (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                        retour[0] = reader.GetDecimal(0);
                    if (!reader.IsDBNull(1))
                        retour[1] = reader.GetDecimal(1);
                }
                connexion.Fermer();
                connexion.ViderParametres();
                return retour;
            }

            /// <summary>
            /// Charger les totaux a partir d'une ligne de transaction de detail forfaitaire
            /// </summary>
            /// <param name="idLigneTransac">L'id de la Transaction de la facture</param>
            /// <returns>Un array de decimal avec les totaux. Index 0 = Total Coutant, Index 1 = Total Vendant</returns>
            public static decimal[] GetTotauxParIdLigneTransac(MySqlConnector.MySqlCommand commande, int idLigneTransac)
            {
                commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idLigneTransac;
                commande.CommandText = "select sum(coutant_facture), sum(vendant_facture) from detail_forfaitaire where idlignetransaction = @id;";
                MySqlConnector.MySqlDataReader reader = commande.ExecuteReader();
                decimal[] retour = new decimal[2];
                if (reader.Read())
                {
                    if (!reader.IsDBNull(0))
                        retour[0] = reader.GetDecimal(0);
                    if (!reader.IsDBNull(1))
                        retour[1] = reader.GetDecimal(1);
                }
                reader.Dispose();
                commande.Parameters.Clear();
                return retour;
            }

            /// <summary>
            /// Returns one entry per id that has at least one detail; ids with no rows are absent
            /// from the dictionary rather than mapped to {0, 0}, so callers must use TryGetValue or
            /// ContainsKey. A null or empty list returns an empty dictionary.
            /// </summary>
            public static Dictionary<int, decimal[]> GetTotauxParIdLigneTransacBatch(MySqlConnector.MySqlCommand commande, List<int> lstIdLigneTransac)
            {
                var dictionnaire = new Dictionary<int, decimal[]>();

                if (lstIdLigneTransac == null || lstIdLigneTransac.Count == 0)
                    return dictionnaire;

                // Handle batches up to 500 items since IN clause has limits and to not crash the server
                for (int i = 0; i < lstIdLigneTransac.Count; i += 500)
                {
                    // For 1203 ids the loop makes three queries of 500, 500 and 203 ids, starting
                    // at i = 0, 500 and 1000.
                    var batch = lstIdLigneTransac.GetRange(i, Math.Min(500, lstIdLigneTransac.Count - i));
                    // Parameter names restart at "@id0" in every batch, so the previous batch's
                    // parameters must be cleared first or the names would be added twice.
                    commande.Parameters.Clear();
                    var paramNames = new List<string>();
                    for (int j = 0; j < batch.Count; j++)
                    {
                        // Only these generated names go into the SQL text; the id values are
                        // passed as parameters.
                        string paramName = "@id" + j;
                        commande.Parameters.Add(paramName, MySqlConnector.MySqlDbType.Int32).Value = batch[j];
                        paramNames.Add(paramName);
                    }

                    // GROUP BY returns one row per distinct id, so a duplicate id in the list
                    // still produces a single entry.
                    commande.CommandText = "select idlignetransaction, sum(coutant_facture), sum(vendant_facture) from detail_forfaitaire where idlignetransaction in (" + string.Join(",", paramNames) + ") group by idlignetransaction;";

                    using (MySqlConnector.MySqlDataReader reader = commande.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            if (reader.IsDBNull(0)) continue; // wouldn't match a row but just in case

                            int id = reader.GetInt32(0);
                            decimal[] retour = new decimal[2];
                            if (!reader.IsDBNull(1))
                                retour[0] = reader.GetDecimal(1);
                            if (!reader.IsDBNull(2))
                                retour[1] = reader.GetDecimal(2);

                            // Assigning by indexer instead of Add keeps a duplicate id that falls
                            // in two batches from throwing.
                            dictionnaire[id] = retour;
                        }
                    }
                    commande.Parameters.Clear();
                }

                return dictionnaire;
            }

            /// <summary>
            /// Supprimer les details forfaitaires lie a un numero de facture
            /// </summary>
            /// <param name="facture">Le numero de la facture</param>
            public static void DeleteParFacture(string facture)
            {
                connexion.Commande.Parameters.Add("@fact", MySqlConnector.MySqlDbType.String).Value = facture;
                connexion.Commande.CommandText = "delete from detail_forfaitaire where facture like @fact;";
                connexion.ExecuteNonQuery();
            }

            /// <summary>
            /// Supprimer les details forfaitaires lie a un numero de facture
            /// </summary>
            /// <param name="facture">Le numero de la facture</param>
            public static void DeleteParFacture(MySqlConnector.MySqlCommand commande, string facture)
            {
                commande.Parameters.Add("@fact", MySqlConnector.MySqlDbType.String).Value = facture;
                commande.CommandText = "delete from detail_forfaitaire where facture like @fact;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Verifie si la ligne possede des details forfaitaires
            /// </summary>
            /// <param name="idLigneTransac">L'id de la transaction de la ligne en question</param>
            /// <returns>Retourne si la Transaction en question possede des details forfaitaires</returns>
            public static bool ExistParIdLigneTransac(int idLigneTransac)
            {
                connexion.Commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idLigneTransac;
                connexion.Commande.CommandText = "select facture from detail_forfaitaire where idlignetransaction = @id limit 1;";
                MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
                bool retour = reader.HasRows;
                connexion.Fermer();
                connexion.ViderParametres();
                return retour;
            }


        }

        /// <summary>
        /// Connexion a la base de donnees
        /// </summary>
        public static ConnexionMySQL connexion = new ConnexionMySQL();
        /// <summary>
        /// Mirrors one row of taxefacture; GetFacture reads the columns by position, so the fields
        /// map to the table's column order.
        /// </summary>
        private int idFacture;
        private string facture;
        private string note;
        private Type typeDeFacture;
        /// <summary>
        /// Date de la facture
        /// </summary>
        private DateTime date;
        private bool renverser;
        private bool retenue;
        public int IdFacture
        {
            get
            {
                return this.idFacture;
            }
        }
        /// <summary>
        /// Numero de la facture
        /// </summary>
        public string Facture
        {
            get
            {
                return this.facture;
            }
        }
        /// <summary>
        /// Type de la facture (Globale, Progressive, Forfaitaire ou Directe)
        /// </summary>
        public Type TypeDeFacture
        {
            get
            {
                return this.typeDeFacture;
            }
        }
        /// <summary>
        /// Note de la facture
        /// </summary>
        public string Note
        {
            get
            {
                return this.note;
            }
            set
            {
                note = value;
            }
        }
        /// <summary>
        /// La date de la facture
        /// </summary>
        public DateTime Date
        {
            get
            {
                return this.date;
            }
        }
        /// <summary>
        /// Si ce numero de facture a ete renverse
        /// </summary>
        public bool Renverser
        {
            get
            {
                return this.renverser;
            }
            set
            {
                this.renverser = value;
            }
        }
        /// <summary>
        /// Si on doit pas mettre les taxes pour cette facture
        /// </summary>
        public bool Retenue
        {
            get
            {
                return this.retenue;
            }
            set
            {
                this.retenue = value;
            }
        }

        /// <summary>
        /// Note, renverser and retenue are not set here; they default to null, false and false
        /// until GetFacture or the setters fill them.
        /// </summary>
        public TaxeFacture(int id, string noFacture, Type type, DateTime date)
        {
            idFacture = id;
            facture = noFacture;
            typeDeFacture = type;
            this.date = date;
        }

        /// <summary>
        /// Cree cette facture (Methode a utiliser pour les factures globales)
        /// </summary>
        public void Insert()
        {
            // A null note is replaced by an empty string before insertion, so the stored note is
            // never null from this method.
            if (note == null)
                note = string.Empty;
            // The values are positional: auto id, two zero columns, note, type, date, then
            // renverser and retenue both inserted as 0.
            connexion.Commande.CommandText = "INSERT INTO taxefacture VALUES (NULL, @noFacture, 0, 0, @note, @type, @date, 0, 0);";
            connexion.Commande.Parameters.Add("@noFacture", MySqlConnector.MySqlDbType.String).Value = facture;
            connexion.Commande.Parameters.Add("@note", MySqlConnector.MySqlDbType.String).Value = note;
            // The enum is stored as its ordinal (globale = 0 up to directe = 3), so reordering or
            // inserting enum members changes the meaning of existing rows.
            connexion.Commande.Parameters.Add("@type", MySqlConnector.MySqlDbType.Int16).Value = (int)typeDeFacture;
            connexion.Commande.Parameters.Add("@date", MySqlConnector.MySqlDbType.Date).Value = date;
            connexion.ExecuteNonQuery();
        }
        /// <summary>
        /// Verifie si en numero de facture existe
        /// </summary>
        /// <param name="noFact">Numero de la facture a verifier</param>
        /// <returns>Retourne si le numero de facture existe</returns>
        public static bool Exist(string noFact)
        {
            connexion.Commande.Parameters.Add("@fact", MySqlConnector.MySqlDbType.String).Value = noFact;
            // LIKE lets "%" or "_" in the number match other invoices; EstRenverser,
            // UpdateRenverser, UpdateRetenue and GetRetenue use "=" instead.
            connexion.Commande.CommandText = "select id from taxefacture where nofacture like @fact;";
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            bool retour = reader.HasRows;
            connexion.Fermer();
            connexion.ViderParametres();
            return retour;
        }

        /// <summary>
        /// Met a jour la note d'une facture
        /// </summary>
        /// <param name="facture">Le numero de facture</param>
        /// <param name="note">La note a mettre a jour</param>
        public static void UpdateNote(string facture, string note)
        {
            connexion.Commande.Parameters.Add("@fact", MySqlConnector.MySqlDbType.String).Value = facture;
            connexion.Commande.Parameters.Add("@note", MySqlConnector.MySqlDbType.String).Value = note;
            connexion.Commande.CommandText = "update taxefacture set note = @note where nofacture like @fact;";
            connexion.ExecuteNonQuery();
        }

        /// <summary>
        /// Gets les notes du numero de facture en paramètre
        /// </summary>
        /// <param name="facture">Le numero de facture de notes</param>
        /// <returns>Retourne les notes du la facture. Un string vide si la facture n'existe pas</returns>
        public static string GetNote(string facture)
        {
            connexion.Commande.Parameters.Add("@fact", MySqlConnector.MySqlDbType.String).Value = facture;
            connexion.Commande.CommandText = "select note from taxefacture where nofacture like @fact;";
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            string note = string.Empty;
            // Only the first matching row is read; a missing invoice returns an empty string.
            if (reader.Read())
                note = reader.GetString(0);
            connexion.Fermer();
            connexion.ViderParametres();
            return note;
        }

        /// <summary>
        /// Gets la facture specifiee
        /// </summary>
        /// <param name="fact">Le numero de la facture</param>
        /// <returns>Retourne la facture. Null si la facture n'existe pas</returns>
        public static TaxeFacture GetFacture(string fact)
        {
            connexion.Commande.Parameters.Add("@fact", MySqlConnector.MySqlDbType.String).Value = fact;
            connexion.Commande.CommandText = "select * from taxefacture where nofacture like @fact;";
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            TaxeFacture retour = null;
            if (reader.Read())
            {
                // Columns are read by position: 0 id, 1 number, 4 note, 5 type, 6 date, 7
                // renverser, 8 retenue; a change to the table's column order breaks this mapping.
                retour = new TaxeFacture(reader.GetInt32(0), reader.GetString(1), (Type)reader.GetInt16(5), reader.GetDateTime(6));
                retour.note = reader.GetString(4);
                // The flags are stored as small integers; any non-zero value reads as true.
                retour.renverser = Convert.ToBoolean(reader.GetInt16(7));
                retour.retenue = Convert.ToBoolean(reader.GetInt16(8));
            }
            connexion.Fermer();
            connexion.ViderParametres();
            return retour;
        }
        /// <summary>
        /// Efface cette facture de la base de donnees
        /// </summary>
        public void Delete()
        {
            connexion.Commande.Parameters.Add("@fact", MySqlConnector.MySqlDbType.String).Value = facture;
            connexion.Commande.CommandText = "delete from taxefacture where nofacture like @fact;";
            connexion.ExecuteNonQuery();
        }
        /// <summary>
        /// Verifie si cette facture est renversee
        /// </summary>
        /// <param name="fact">Le numero de la facture a verifier</param>
        /// <returns>Retourne si la facture est renversee</returns>
        public static bool EstRenverser(string fact)
        {
            connexion.Commande.Parameters.Add("@fact", MySqlConnector.MySqlDbType.String).Value = fact;
            connexion.Commande.CommandText = "select renverser from taxefacture where nofacture = @fact;";
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            // An unknown invoice number is reported as reversed, because the default stays true
            // when no row is found.
            bool retour = true;
            if (reader.Read())
                retour = Convert.ToBoolean(reader.GetInt16(0));
            connexion.Fermer();
            connexion.ViderParametres();
            return retour;
        }
        /// <summary>
        /// Indique que cette facture est renversee
        /// </summary>
        /// <param name="fact">Le numero de la facture a indiquer comme renversee</param>
        public static void UpdateRenverser(string fact)
        {
            connexion.Commande.Parameters.Add("@fact", MySqlConnector.MySqlDbType.String).Value = fact;
            connexion.Commande.CommandText = "update taxefacture set renverser = 1 where nofacture = @fact;";
            connexion.ExecuteNonQuery();
        }
        /// <summary>
        /// Met a jour la methode de retenue pour la facture indique
        /// </summary>
        /// <param name="fact">Numero de la facture</param>
        /// <param name="retenue">Si elle est retenue (true) ou pas</param>
        public static void UpdateRetenue(string fact, bool retenue)
        {
            connexion.Commande.Parameters.Add("@fact", MySqlConnector.MySqlDbType.String).Value = fact;
            // The boolean is written as 0 or 1 to match the integer column that GetRetenue and
            // GetFacture read back.
            connexion.Commande.Parameters.Add("@retenue", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(retenue);
            connexion.Commande.CommandText = "update taxefacture set retenue = @retenue where nofacture = @fact;";
            connexion.ExecuteNonQuery();
        }
        /// <summary>
        /// Verifie si cette facture est une facture retenue
        /// </summary>
        /// <param name="fact">Le numero de la facture a verifier</param>
        /// <returns>Retourne si la facture est une facture retenue</returns>
        public static bool GetRetenue(string fact)
        {
            connexion.Commande.Parameters.Add("@fact", MySqlConnector.MySqlDbType.String).Value = fact;
            connexion.Commande.CommandText = "select retenue from taxefacture where nofacture = @fact;";
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            // An unknown invoice number is reported as not held back, because the default stays
            // false when no row is found.
            bool retour = false;
            if (reader.Read())
                retour = Convert.ToBoolean(reader.GetInt16(0));
            connexion.Fermer();
            connexion.ViderParametres();
            return retour;
        }

    }
}
