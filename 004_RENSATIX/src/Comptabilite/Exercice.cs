/*
 * Models an accounting financial year and the periods inside it, and writes them to the exercice
 * and exercice_periode tables through MySqlConnector. Each database method opens a Connexion in a
 * using block and takes its MySqlCommand. It binds the object's properties as parameters, runs one
 * statement and stores any generated key back on the object. Insert numbers a new year one past
 * the highest stored numero, while InsertPourMigration keeps the number already set. The closing
 * methods only change the fermer column, and user-facing labels switch between English and French
 * through Langue.IsAnglais.
 */
namespace RENSATIX.Comptabilite
{
    /// <summary>
    /// One financial year; IdExercice holds the database key, and both insert methods replace the
    /// constructor value with the generated one.
    /// </summary>
    public class Exercice
    {
        public int      IdExercice { get; set; }
        public int      Numero { get; set; }
        /// <summary>
        /// Computed from the years of Debut and Fin rather than stored: a single year gives
        /// "Exercice Y", a span gives "Exercice Y1 - Y2", and "Financial year" replaces "Exercice"
        /// when Langue.IsAnglais is true.
        /// </summary>
        public string   Description
        {
            get
            {
                // Year 1 is the year of a default DateTime, so an unset Debut yields an empty
                // label.
                if (Debut.Year == 1) return string.Empty;
                else if (Debut.Year == Fin.Year) return string.Format("{0} {1}", Langue.IsAnglais() ? "Financial year" : "Exercice", Debut.Year);
                else return string.Format("{0} {1} - {2}", Langue.IsAnglais() ? "Financial year" : "Exercice", Debut.Year, Fin.Year);
            }
        }
        public System.DateTime  Debut { get; set; }
        public System.DateTime  Fin { get; set; }
        public int NumeroEcritureAjustement { get; }
        public int NumeroEcritureOuverture { get; }
        /// <summary>
        /// Get-only and set only by the constructor, so FermerExercice does not change this flag on
        /// the object.
        /// </summary>
        public bool Fermer { get; }

        public Exercice(int   idExercice,
                        int   num,
                        string descrip,
                        System.DateTime debut,
                        System.DateTime fin,
                        int numAjust,
                        int numOuv,
                        bool fermer)
        {
            this.IdExercice = idExercice;
            this.Numero = num;
            this.Debut = debut;
            this.Fin = fin;
            this.NumeroEcritureAjustement = numAjust;
            this.NumeroEcritureOuverture = numOuv;
            this.Fermer = fermer;
        }

        /// <summary>
        /// Writes the year as a new row numbered after the highest stored numero: if the highest is
        /// 4, Numero becomes 5. On an empty table the select finds no row, so Numero is the
        /// constructor value plus one. The values list is positional, so it must match the table's
        /// column order, with the auto-increment id first as null.
        /// </summary>
        public void Insert()
        {
            using (Connexion bdLcTrain3 = new Connexion(true))
            {
                MySqlConnector.MySqlCommand cmd = bdLcTrain3.MySqlCommande;
                {
                    cmd.CommandText = "select numero from exercice order by numero desc limit 1;";
                    cmd.Connection.Open();
                    // The read runs once; an exception from it is passed on to the caller.
                    MySqlConnector.MySqlDataReader mr = cmd.ExecuteReader();
                    if (mr.Read())
                        this.Numero = mr.GetInt32(0);
                    // The reader is disposed before ExecuteNonQuery runs on the same connection,
                    // because MySqlConnector allows only one open reader per connection.
                    mr.Dispose();
                    this.Numero++;
                    // The command is reused, so parameters are bound only after the select, which
                    // uses none.
                    cmd.Parameters.Add("@num",          MySqlConnector.MySqlDbType.Int32).Value      = this.Numero;
                    // Description is recomputed here from Debut and Fin, so the stored text
                    // follows the dates.
                    cmd.Parameters.Add("@descrip",      MySqlConnector.MySqlDbType.String).Value     = this.Description;
                    cmd.Parameters.Add("@debut",        MySqlConnector.MySqlDbType.Date).Value       = this.Debut.Date;
                    cmd.Parameters.Add("@fin",          MySqlConnector.MySqlDbType.Date).Value       = this.Fin.Date;
                    cmd.Parameters.Add("@numAjust",     MySqlConnector.MySqlDbType.Int32).Value      = this.NumeroEcritureAjustement;
                    cmd.Parameters.Add("@numOuv",       MySqlConnector.MySqlDbType.Int32).Value      = this.NumeroEcritureOuverture;
                    cmd.Parameters.Add("@fermer",       MySqlConnector.MySqlDbType.Int16).Value      = System.Convert.ToInt16(this.Fermer);
                    cmd.CommandText = "insert into exercice values(null, @num, @descrip, @debut, @fin, @numAjust, @numOuv, @fermer);";
                    cmd.ExecuteNonQuery();
                    // LastInsertedId is the auto-increment key of the row just inserted; keeping
                    // it lets FermerExercice target this row.
                    this.IdExercice = System.Convert.ToInt32(cmd.LastInsertedId);

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }
        }
        /// <summary>
        /// Same insert as Insert but without reading the table, so the caller chooses Numero.
        /// </summary>
        public void InsertPourMigration()
        {
            using (Connexion bdLcTrain3 = new Connexion(true))
            {
                MySqlConnector.MySqlCommand cmd = bdLcTrain3.MySqlCommande;
                {
                    cmd.Parameters.Add("@num", MySqlConnector.MySqlDbType.Int32).Value      = this.Numero;
                    cmd.Parameters.Add("@descrip", MySqlConnector.MySqlDbType.String).Value = this.Description;
                    cmd.Parameters.Add("@debut", MySqlConnector.MySqlDbType.Date).Value     = this.Debut.Date;
                    cmd.Parameters.Add("@fin", MySqlConnector.MySqlDbType.Date).Value       = this.Fin.Date;
                    cmd.Parameters.Add("@numAjust", MySqlConnector.MySqlDbType.Int32).Value = this.NumeroEcritureAjustement;
                    cmd.Parameters.Add("@numOuv", MySqlConnector.MySqlDbType.Int32).Value   = this.NumeroEcritureOuverture;
                    cmd.Parameters.Add("@fermer", MySqlConnector.MySqlDbType.Int16).Value   = System.Convert.ToInt16(this.Fermer);
                    cmd.CommandText = "insert into exercice values(null, @num, @descrip, @debut, @fin, @numAjust, @numOuv, @fermer);";
                    cmd.Connection.Open();

                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();

                    cmd.Parameters.Clear();
                    this.IdExercice = System.Convert.ToInt32(cmd.LastInsertedId);
                }
            }
        }
        
        /// <summary>
        /// Sets fermer to 1 on the row whose idexercice equals IdExercice, so the object must carry
        /// its stored key. If no row matches, the update changes nothing and raises no error.
        /// </summary>
        public void FermerExercice()
        {
            using (Connexion bdLcTrain3 = new Connexion(true))
            {
                MySqlConnector.MySqlCommand cmd = bdLcTrain3.MySqlCommande;
                {
                    cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = this.IdExercice;
                    cmd.CommandText = "update exercice set fermer = 1 where idexercice = @id;";
                    cmd.Connection.Open();

                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();

                    cmd.Parameters.Clear();
                }
            }
        }

        /// <summary>
        /// Returns the highest stored numero plus one, or 1 when the table has no rows.
        /// </summary>
        private int GetNextNumber()
        {
            using (Connexion bdLcTrain3 = new Connexion(true))
            {
                MySqlConnector.MySqlCommand cmd = bdLcTrain3.MySqlCommande;
                {
                    cmd.CommandText = "select numero from exercice order by numero desc limit 1;";
                    cmd.Connection.Open();

                    MySqlConnector.MySqlDataReader mr = cmd.ExecuteReader();
                    int i = 0;
                    if (mr.Read())
                        i = mr.GetInt32(0);

                    cmd.Connection.Close();
                    i++;
                    return i;
                }
            }
        }
        
        /// <summary>
        /// Closed wins over current: with fermer true the result is "Closed" or "Fermée" whatever
        /// courant is. Otherwise courant chooses between "Ongoing"/"Courante" and "Open"/"Ouverte".
        /// </summary>
        public static string StatutToString(bool fermer, bool courant = false)
        {
            if (fermer) return Langue.IsAnglais() ? "Closed" : "Fermée";
            else if (courant) return Langue.IsAnglais() ? "Ongoing" : "Courante";
            else return Langue.IsAnglais() ? "Open" : "Ouverte";
        }




        /// <summary>
        /// A period of a financial year, linked to it by IdExercice and placed within it by Ordre.
        /// </summary>
        public class Periode
        {
            /// <summary>
            /// Year label of the owning financial year; only the second constructor sets it, and
            /// the first leaves it null.
            /// </summary>
            public string   Exercice;
            public int      IdPeriode { get; set; }
            public int      IdExercice { get; }
            public int      Ordre { get; }
            public System.DateTime      Debut { get; set; }
            public System.DateTime      Fin { get; set; }
            public string Description { get; set; }
            public bool     Fermer { get; set; }
            

            public Periode(int      idPer,
                           int      idExercice,
                           int      ordre,
                           System.DateTime debut,
                           System.DateTime fin,
                           string   descrip,
                           bool     fermer)
            {
                this.IdPeriode = idPer;
                this.IdExercice = idExercice;
                this.Ordre = ordre;
                this.Debut = debut;
                this.Fin = fin;
                this.Description = descrip;
                this.Fermer = fermer;
            }

            public Periode(int IdPer, int idExercice, int ordre, System.DateTime debut, System.DateTime fin, string descrip, bool fermer, 
                System.DateTime debutExer, System.DateTime finExer)
            {
                this.IdPeriode = IdPer;
                this.IdExercice = idExercice;
                this.Ordre = ordre;
                this.Debut = debut;
                this.Fin = fin;
                this.Description = descrip;
                this.Fermer = fermer;
                // Builds the label from the owning year's bounds: the same year on both ends gives
                // just that year, otherwise "Y1 - Y2".
                if (debutExer.Year == finExer.Year) this.Exercice = debutExer.Year.ToString();
                else this.Exercice = string.Format("{0} - {1}", debutExer.Year, finExer.Year);
            }


            /// <summary>
            /// Capitalises the first letter, pads the result to 10 characters and appends the year
            /// of Debut. For example, "mars" becomes "Mars" plus six spaces, then a space and the
            /// year. Longer names are not cut, descriptions of zero or one character come back
            /// unchanged, and a null Description throws.
            /// </summary>
            public string   DescriptionPlusExerciceToString
            {
                get
                {
                    if (this.Description.Length > 1)
                        return string.Format("{0} {1}", (this.Description[0].ToString().ToUpper() + this.Description.Substring(1)).PadRight(10, ' '), this.Debut.Year);
                    return this.Description;
                }
            }

            /// <summary>
            /// Same as DescriptionPlusExerciceToString without the padding, so "mars" becomes
            /// "Mars", a space and the year.
            /// </summary>
            public string DescriptionPlusExerciceSansPadding
            {
                get
                {
                    if (this.Description.Length > 1)
                        return string.Format("{0} {1}", (this.Description[0].ToString().ToUpper() + this.Description.Substring(1)), this.Debut.Year);
                    return this.Description;
                }
            }

            /// <summary>
            /// Inserts the period with IdExercice and Ordre as given and stores the generated key
            /// in IdPeriode. The table is not checked to see that the year exists or that the order
            /// is free.
            /// </summary>
            public void Insert()
            {
                using (Connexion bdLcTrain3 = new Connexion(true))
                {
                    MySqlConnector.MySqlCommand cmd = bdLcTrain3.MySqlCommande;
                    {
                        cmd.Parameters.Add("@idExer",   MySqlConnector.MySqlDbType.Int32).Value     = this.IdExercice;
                        cmd.Parameters.Add("@ordre",    MySqlConnector.MySqlDbType.Int32).Value     = this.Ordre;
                        cmd.Parameters.Add("@debut",    MySqlConnector.MySqlDbType.Date).Value      = this.Debut.Date;
                        cmd.Parameters.Add("@fin",      MySqlConnector.MySqlDbType.Date).Value      = this.Fin.Date;
                        cmd.Parameters.Add("@descrip",  MySqlConnector.MySqlDbType.String).Value    = this.Description;
                        cmd.Parameters.Add("@fermer",   MySqlConnector.MySqlDbType.Int16).Value     = System.Convert.ToInt16(this.Fermer);
                        cmd.CommandText = "insert into exercice_periode values(null, @idExer, @ordre, @debut, @fin, @descrip, @fermer);";
                        cmd.Connection.Open();

                        cmd.ExecuteNonQuery();
                        cmd.Connection.Close();

                        cmd.Parameters.Clear();
                        this.IdPeriode = System.Convert.ToInt32(cmd.LastInsertedId);
                    }
                }
            }


            /// <summary>
            /// Sets fermer to 1 on the row whose idexercice_periode equals IdPeriode. The object's
            /// Fermer is not changed here, so a caller wanting both in step must set it too.
            /// </summary>
            public void FermerPeriode()
            {
                using(Connexion bdLcTrain3 = new Connexion(true))
                {
                    MySqlConnector.MySqlCommand cmd = bdLcTrain3.MySqlCommande;
                    {
                        cmd.Parameters.Add("@idPer", MySqlConnector.MySqlDbType.Int16).Value = this.IdPeriode;
                        cmd.CommandText = "update exercice_periode set fermer = 1 where idexercice_periode = @idPer;";
                        cmd.Connection.Open();

                        cmd.ExecuteNonQuery();
                        cmd.Connection.Close();

                        cmd.Parameters.Clear();
                    }
                }
            }
        }
    }
}
