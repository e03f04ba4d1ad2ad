/*
 * Represents one stored e-mail, with its sender, subject, plain-text and HTML bodies, recipients,
 * copies, platform and dates, and writes it to the courriels table through the MySQL command that
 * Connexion provides. Insert adds a new row and then replaces MessageID with the id the database
 * generated. Update changes only the attachment-saved flag of the row matching MessageID, so it
 * should run after Insert has set that id. The nested PieceJointe holds one attachment's name,
 * bytes, extension and content id, tied to a message id, and inserts it into courriels_pj. Compare
 * pairs a sender address with a submission date.
 */
using MimeKit;
using MimeKit.Cryptography;
using static RENSATIX.Entites.Parametre;
using System;
using System.Collections.Generic;

namespace RENSATIX.CRM
{
    public class VmHistoriqueCourriel
    {
        public int MessageID { get; set; }
        public string NomEnvoyeur { get; set; }
        public DateTime DateRecu { get; set; }
        public string Sujet { get; set; }
        public string CorpsPlainText { get; set; }
        public string CorpsHtml { get; set; }
        public bool HasPJ { get; set; }
        public string EmailEnvoyeur { get; set; }
        public string EmailReceveur { get; set; }
        public bool FromMe { get; set; }
        public bool IsHtml { get; set; }
        public List<RENSATIX.Comptabilite.Client.Note.PieceJointe> lstPjs { get; set; }

        public InternetAddressList ReceveursTB { get; set; }
        public string Recipients { get; set; }
        public PlatformeCourriel PlatForme { get; set; }
        public DateTime DateSoumission { get; set; }

        public string CCs { get; set; }
        public string Bccs { get; set; }

        public bool PJ_enregistre { get; set; }

        /// <summary>
        /// Only the arguments are copied; ReceveursTB, EmailReceveur and lstPjs stay null and
        /// PJ_enregistre stays false until a caller sets them.
        /// </summary>
        public VmHistoriqueCourriel(int id, string envoyeur, string sujet, string corpshtml, bool aPJ, DateTime date, string emailenvoyeur, bool fromme, bool estHtml, string corpstext, string recipients, PlatformeCourriel platforme, DateTime datesoumission, string cc, string bcc)
        {
            this.MessageID = id;
            this.NomEnvoyeur = envoyeur;
            this.Sujet = sujet;
            this.CorpsHtml = corpshtml;
            this.CorpsPlainText = corpstext;
            this.HasPJ = aPJ;
            this.DateRecu = date;
            this.EmailEnvoyeur = emailenvoyeur;
            this.FromMe = fromme;
            this.IsHtml = estHtml;
            this.Recipients = recipients;
            this.PlatForme = platforme;
            this.DateSoumission = datesoumission;
            this.CCs = cc;
            this.Bccs = bcc;
        }

        /// <summary>
        /// Binds the fields as parameters, runs a single insert into courriels, then reads back the
        /// generated id.
        /// </summary>
        public void Insert()
        {
            using (Connexion bd = new Connexion(true))
            {
                var cmd = bd.MySqlCommande;
                cmd.Parameters.Add("@messageID", MySqlConnector.MySqlDbType.Int32).Value = this.MessageID;
                cmd.Parameters.Add("@nomEnvoyeur", MySqlConnector.MySqlDbType.String).Value = this.NomEnvoyeur;
                cmd.Parameters.Add("@sujet", MySqlConnector.MySqlDbType.String).Value = this.Sujet;
                cmd.Parameters.Add("@corpsHtml", MySqlConnector.MySqlDbType.String).Value = this.CorpsHtml;
                // Booleans go to the database as 0 or 1 through Convert.ToInt16; for example, true
                // is stored as 1.
                cmd.Parameters.Add("@aPJ", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(this.HasPJ);
                cmd.Parameters.Add("@date", MySqlConnector.MySqlDbType.DateTime).Value = this.DateRecu;
                cmd.Parameters.Add("@emailEnvoyeur", MySqlConnector.MySqlDbType.String).Value = this.EmailEnvoyeur;
                cmd.Parameters.Add("@isHtml", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(this.IsHtml);
                cmd.Parameters.Add("@corspText", MySqlConnector.MySqlDbType.String).Value = this.CorpsPlainText;
                cmd.Parameters.Add("@recipients", MySqlConnector.MySqlDbType.String).Value = this.Recipients;
                // The PlatformeCourriel value is stored as its underlying number, not as its name.
                cmd.Parameters.Add("@platforme", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(this.PlatForme);
                cmd.Parameters.Add("@dateSoumission", MySqlConnector.MySqlDbType.DateTime).Value = this.DateSoumission;
                cmd.Parameters.Add("@bcc", MySqlConnector.MySqlDbType.String).Value = this.Bccs;
                cmd.Parameters.Add("@ccs", MySqlConnector.MySqlDbType.String).Value = this.CCs;
                cmd.Parameters.Add("@pj_saved", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(this.PJ_enregistre);
                // The values list is positional, so its order must match the columns of courriels.
                // The first value is null so the database assigns the id, and @ccs comes before
                // @bcc.
                cmd.CommandText = "insert into courriels values(null,@nomEnvoyeur,@sujet,@corpsHtml,@aPJ,@date,@emailEnvoyeur,@isHtml,@corspText,@recipients,@platforme,@dateSoumission,@ccs,@bcc,@pj_saved);";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                // LastInsertedId is the id generated by this insert. It overwrites the id given to
                // the constructor, so a later Update targets the new row.
                this.MessageID = Convert.ToInt32(cmd.LastInsertedId);
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Writes only the PJ_enregistre flag, to the row whose idmessage equals MessageID. If no
        /// row matches, nothing changes and no error is raised.
        /// </summary>
        public void Update()
        {
            using (Connexion bd = new Connexion(true))
            {
                var cmd = bd.MySqlCommande;
                cmd.Parameters.Add("@messageID", MySqlConnector.MySqlDbType.Int32).Value = this.MessageID;
                cmd.Parameters.Add("@pj_saved", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(this.PJ_enregistre);
                cmd.CommandText = "update courriels set pj_enregistre = @pj_saved where idmessage = @messageID;";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        public class Compare
        {
            public string emailenvoyeur { get; set; }
            public DateTime DateSoumis { get; set; }
            public Compare(string email, DateTime date)
            {
                this.emailenvoyeur = email;
                this.DateSoumis = date;
            }
        }

        public class PieceJointe
        {
            /// <summary>
            /// Only ContentId can change after construction; the id, message id, name, bytes and
            /// extension are fixed by the constructor.
            /// </summary>
            public int ID { get; }
            public int MessageID { get; }

            public string Nom { get; }

            public byte[] PieceJointe_Blob { get; }

            public string Extension { get; }

            public string ContentId { get; set; }

            public PieceJointe(int id, int messageID, string nom, byte[] pj_blob, string extension, string contentid)
            {
                this.MessageID = messageID;
                this.Nom = nom;
                this.PieceJointe_Blob = pj_blob;
                this.Extension = extension;
                this.ID = id;
                this.ContentId = contentid;
            }

            public static void SetMaxPacket()
            {
                Entites.UserSql.SetMaxAllowedPacket();

            }

            public void Insert()
            {
                using (Connexion bd = new Connexion(true))
                {
                    var cmd = bd.MySqlCommande;
                    cmd.Parameters.Add("@messageID", MySqlConnector.MySqlDbType.Int32).Value = this.MessageID;
                    cmd.Parameters.Add("@nom", MySqlConnector.MySqlDbType.String).Value = this.Nom;
                    // The whole attachment travels as one LongBlob parameter, so a single insert
                    // is bounded by the MySQL server's max_allowed_packet setting.
                    cmd.Parameters.Add("@pj", MySqlConnector.MySqlDbType.LongBlob).Value = this.PieceJointe_Blob;
                    cmd.Parameters.Add("@ext", MySqlConnector.MySqlDbType.String).Value = this.Extension;
                    cmd.Parameters.Add("@contentid", MySqlConnector.MySqlDbType.String).Value = this.ContentId;
                    // Values are positional: null for the generated attachment id, then the
                    // message id linking it to its courriels row, then name, bytes, extension and
                    // content id.
                    cmd.CommandText += "insert into courriels_pj values(null,@messageID, @nom, @pj, @ext,@contentid);";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }


            /// <summary>
            /// Runs the same insert into courriels_pj with the same parameters as Insert.
            /// </summary>
            public void InsertThunderbird()
            {
                using (Connexion bd = new Connexion(true))
                {
                    var cmd = bd.MySqlCommande;
                    cmd.Parameters.Add("@messageID", MySqlConnector.MySqlDbType.Int32).Value = this.MessageID;
                    cmd.Parameters.Add("@nom", MySqlConnector.MySqlDbType.String).Value = this.Nom;
                    cmd.Parameters.Add("@pj", MySqlConnector.MySqlDbType.LongBlob).Value = this.PieceJointe_Blob;
                    cmd.Parameters.Add("@ext", MySqlConnector.MySqlDbType.String).Value = this.Extension;
                    cmd.Parameters.Add("@contentid", MySqlConnector.MySqlDbType.String).Value = this.ContentId;
                    cmd.CommandText += "insert into courriels_pj values(null,@messageID, @nom, @pj, @ext,@contentid);";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

        }


    }




}
