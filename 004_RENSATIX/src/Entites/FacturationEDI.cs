/*
 * Holds the data for sending invoices by EDI and performs the SQL writes that record a send. Each
 * write method takes a MySqlCommand from the caller, binds its parameters, executes, then clears
 * the parameters so the same command can be reused for the next write. FacturationEDI marks one
 * invoice as sent, and Archive records one transfer file together with its outcome. Archive.Detail
 * links an invoice to that archive through the IdArchive that Archive.Insert fills in. Produit
 * only carries a product code plus French and English descriptions and categories.
 */
using MySqlConnector;
using System;

namespace RENSATIX.Entites
{
    public class FacturationEDI
    {
        public int IdFacture { get; set; }
        public int IdTransaction { get; set; }
        public int IdBanniere { get; set; }
        public string Facture { get; set; }
        public DateTime Date { get; set; }
        public string NumeroClient { get; set; }
        public string Client { get; set; }
        public string Banniere { get; set; }
        public string NumeroMarchandEDI { get; set; }
        public Comptabilite.Client.TypeDeFacturation TypeFacturation { get; set; }
        public decimal Taxe1 { get; set; }
        public decimal Taxe2 { get; set; }
        public int IdProvince { get; set; }
        public string CommandeClient { get; set; }
        public string AdresseClient { get; set; }
        public string VilleClient { get; set; }
        public string CodePostalClient { get; set; }
        public string ExpedieA1 { get; set; }
        public string ExpedieA2 { get; set; }
        public string Autorisation { get; set; }
        public bool Selectionner { get; set; }

        public FacturationEDI() { }

        /// <summary>
        /// Sets envoyer_edi to 1 on the transactions_facture row whose key equals IdFacture. No
        /// other field of this object is written.
        /// </summary>
        public void UpdateEnvoyerEDI(MySqlCommand commande)
        {
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdFacture;
            commande.CommandText = "update transactions_facture set envoyer_edi = 1 where idtransactions_facture = @id;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Describes one EDI file transfer for a banner. Banniere, Usager and Factures are public
        /// fields, not properties, and Insert does not write them.
        /// </summary>
        public class Archive
        {
            public enum Etat { succeed, error }

            public int IdArchive { get; set; }
            public DateTime Date { get; set; }
            public int IdBanniere { get; set; }
            public int IdUsager { get; set; }
            public string NomFichier { get; set; }
            public Etat EtatDuTransfert { get; set; }
            public string MsgErreur { get; set; }

            public string Banniere;
            public string Usager;
            public string Factures;

            public Archive() { }

            public void Insert(MySqlCommand commande)
            {
                // A blank or whitespace-only message is replaced by null, so it is stored as SQL
                // NULL instead of an empty string.
                if (string.IsNullOrWhiteSpace(MsgErreur))
                    MsgErreur = null;
                commande.Parameters.Add("@idBan", MySqlDbType.Int32).Value = IdBanniere;
                commande.Parameters.Add("@idUser", MySqlDbType.Int32).Value = IdUsager;
                commande.Parameters.Add("@file", MySqlDbType.String).Value = NomFichier;
                // The enum is stored as its integer value: succeed is 0 and error is 1.
                commande.Parameters.Add("@etat", MySqlDbType.Int16).Value = (int)EtatDuTransfert;
                commande.Parameters.Add("@msgErr", MySqlDbType.String).Value = MsgErreur;
                // The date column comes from the server's curDate(), not from the Date property.
                commande.CommandText = "insert into facturation_edi_archive values(null,curDate(),@idBan,@idUser,@file,@etat,@msgErr);";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
                // IdArchive is read from the command's LastInsertedId after the insert, so Detail
                // rows created afterwards can reference this archive.
                IdArchive = Convert.ToInt32(commande.LastInsertedId);
            }

            /// <summary>
            /// Returns the English or French label depending on Langue.IsAnglais(). Any value other
            /// than the two enum members returns an empty string.
            /// </summary>
            public static string EtatToString(Etat etat)
            {
                switch (etat)
                {
                    case Etat.succeed:
                        return Langue.IsAnglais() ? "Sent" : "Envoyé";
                    case Etat.error:
                        return Langue.IsAnglais() ? "Error" : "Erreur";
                }
                return string.Empty;
            }

            /// <summary>
            /// IdDetail and IdArchive are fixed when the object is constructed; only IdFacture can
            /// change later. Insert never reads IdDetail.
            /// </summary>
            public class Detail
            {
                public int IdDetail { get; }
                public int IdArchive { get; }
                public int IdFacture { get; set; }
                public Detail(int idDtl, int idArch, int idFact)
                {
                    IdDetail = idDtl;
                    IdArchive = idArch;
                    IdFacture = idFact;
                }
                public void Insert(MySqlCommand commande)
                {
                    commande.Parameters.Add("@idArch", MySqlDbType.Int32).Value = IdArchive;
                    commande.Parameters.Add("@idFact", MySqlDbType.Int32).Value = IdFacture;
                    commande.CommandText = "insert into facturation_edi_archive_detail values(null,@idArch,@idFact);";
                    commande.ExecuteNonQuery();
                    commande.Parameters.Clear();
                }
            }
        }

        public class Produit
        {
            public string CodeProduit { get; set; }
            public string DescriptionProduitFr { get; set; }
            public string DescriptionProduitAn { get; set; }
            public string CategorieFr { get; set; }
            public string CategorieAn { get; set; }

            public Produit() { }
        }
    }
}
