/*
 * Maps a requisition, its detail lines and their deducted quantities onto the MySQL tables
 * requisitions, requisitions_detail and requisitions_detail_deduit, with one SQL statement per
 * method call. Every write method follows the same sequence: it creates its own Connexion, fills
 * the command that Connexion exposes with typed parameters, opens the connection, executes,
 * closes, then clears the parameters. Update, Fermer and the detail Update, Deduire and Supprimer
 * find their row by the id held in the object. That id is either passed to the constructor or
 * filled in by Insert from the last inserted key. Enums are stored as their integer position and
 * booleans as 0 or 1. Detail lines point to their requisition through idRequisition, and deducted
 * rows point to a detail line through its id.
 */
using MySqlConnector;
using System;
using System.Linq;

namespace RENSATIX.Entites
{
    public class Requisitions
    {
        /// <summary>
        /// Statut is stored as its integer position (ouvert 0, enTransit 1, ferme 2, encours 3), so
        /// reordering or inserting members changes the meaning of rows already saved; Fermer writes
        /// the literal 2 for ferme.
        /// </summary>
        public enum Statut { ouvert, enTransit, ferme, encours }
        /// <summary>
        /// Stored the same way, by position (transport 0, representant 1, notreCamion 2), in the
        /// mode_retour column.
        /// </summary>
        public enum ModeDeRetour { transport, representant, notreCamion }

        /// <summary>
        /// Row key: stays at whatever the constructor received until Insert overwrites it with the
        /// generated key; Update and Fermer use it in their where clause.
        /// </summary>
        private int idRequisition;
        public int IdRequisition { get { return idRequisition; } set { idRequisition = value; } }

        /// <summary>
        /// Read-only after construction: Insert writes it, but Update never sends the numero
        /// column, so the saved number cannot change through this class.
        /// </summary>
        private int numero;
        public int Numero { get { return numero; } }

        private int idFournisseur;
        public int IdFournisseur { get { return idFournisseur; } set { idFournisseur = value; } }

        private int idTransaction;
        public int IdTransaction { get { return idTransaction; } set { idTransaction = value; } }

        private int idAppelService;
        public int IdAppelService { get { return idAppelService; } set { idAppelService = value; } }

        private int idCommande;
        public int IdCommande { get { return idCommande; } set { idCommande = value; } }

        private int idVendeur;
        public int IdVendeur { get { return idVendeur; } set { idVendeur = value; } }

        private string noCredit;
        public string NoCredit { get { return noCredit; } set { noCredit = value; } }

        private string noRetour;
        public string NoRetour { get { return noRetour; } set { noRetour = value; } }

        private string expedie1;
        public string Expedie1 { get { return expedie1; } set { expedie1 = value; } }

        private string expedie2;
        public string Expedie2 { get { return expedie2; } set { expedie2 = value; } }

        private string expedie3;
        public string Expedie3 { get { return expedie3; } set { expedie3 = value; } }

        private string expedie4;
        public string Expedie4 { get { return expedie4; } set { expedie4 = value; } }

        private string description;
        public string Description { get { return description; } set { description = value; } }

        private string transporteur;
        public string Transporteur { get { return transporteur; } set { transporteur = value; } }

        /// <summary>
        /// Written only by Insert; Update does not include date_ouverture, so the opening date
        /// stays as first saved.
        /// </summary>
        private DateTime dateOuverture;
        public DateTime DateOuverture { get { return dateOuverture; } set { dateOuverture = value; } }

        private DateTime dateFermeture;
        public DateTime DateFermeture { get { return dateFermeture; } set { dateFermeture = value; } }

        /// <summary>
        /// Both stage dates are sent by Insert and by Update, so an unset value goes to the
        /// database as DateTime.MinValue.
        /// </summary>
        public DateTime DateEnCours { get; set; }

        public DateTime DateEnTransit { get; set; }

        private decimal fraisRetour;
        public decimal FraisRetour { get { return fraisRetour; } set { fraisRetour = value; } }

        private decimal fraisTransport;
        public decimal FraisTransport { get { return fraisTransport; } set { fraisTransport = value; } }

        private decimal tauxTaxe1;
        public decimal TauxTaxe1 { get { return tauxTaxe1; } set { tauxTaxe1 = value; } }

        private decimal tauxTaxe2;
        public decimal TauxTaxe2 { get { return tauxTaxe2; } set { tauxTaxe2 = value; } }

        private decimal transportPaye;
        public decimal TransportPaye { get { return transportPaye; } set { transportPaye = value; } }

        /// <summary>
        /// Exemption flags are sent as Int16 through Convert.ToInt16, so true becomes 1 and false
        /// becomes 0.
        /// </summary>
        private bool taxe1Exempter;
        public bool Taxe1Exempter { get { return taxe1Exempter; } set { taxe1Exempter = value; } }

        private bool taxe2Exempter;
        public bool Taxe2Exempter { get { return taxe2Exempter; } set { taxe2Exempter = value; } }

        private Statut statut;
        public Statut StatutDeLaRequisition { get { return statut; } set { statut = value; } }

        private ModeDeRetour modeDeRetour;
        public ModeDeRetour ModeDeRetourDeLaRequisition { get { return modeDeRetour; } set { modeDeRetour = value; } }

        /// <summary>
        /// These three public fields are never written by Insert, Update or Fermer; they only carry
        /// values alongside the record.
        /// </summary>
        public string NomVendeur;
        public string NomFournisseur;
        public  double SousTotal;

        /// <summary>
        /// Only the key and the number are set here; every other field keeps its default (0, null,
        /// false, DateTime.MinValue, first enum member) until assigned, and Insert writes those
        /// defaults as they are.
        /// </summary>
        public Requisitions(Int32 idRequisition, int num)
        {
            this.idRequisition = idRequisition;
            this.numero = num;
        }

        /// <summary>
        /// Adds a new row and stores its generated key in idRequisition. The statement lists no
        /// column names, so the order of the values must match the table's column order, and the
        /// null in the first slot lets the database generate the key.
        /// </summary>
        public void Insert()
        {
            using(Connexion requis = new Connexion(true))
            {
                MySqlCommand cmd = requis.MySqlCommande;
                
                cmd.Parameters.Add("@num", MySqlDbType.Int32).Value = numero;
                cmd.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFournisseur;
                cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;
                cmd.Parameters.Add("@idAS", MySqlDbType.Int32).Value = idAppelService;
                cmd.Parameters.Add("@idCom", MySqlDbType.Int32).Value = idCommande;
                cmd.Parameters.Add("@idVendeur", MySqlDbType.Int32).Value = idVendeur;
                cmd.Parameters.Add("@dateOuv", MySqlDbType.Date).Value = dateOuverture;
                cmd.Parameters.Add("@dateFer", MySqlDbType.Date).Value = dateFermeture;
                cmd.Parameters.Add("@statut", MySqlDbType.Int16).Value = (int)statut;
                cmd.Parameters.Add("@noCredit", MySqlDbType.String).Value = noCredit;
                cmd.Parameters.Add("@modeRetour", MySqlDbType.Int16).Value = (int)modeDeRetour;
                cmd.Parameters.Add("@noRetour", MySqlDbType.String).Value = noRetour;
                cmd.Parameters.Add("@frRetour", MySqlDbType.Decimal).Value = fraisRetour;
                cmd.Parameters.Add("@frTrans", MySqlDbType.Decimal).Value = fraisTransport;
                cmd.Parameters.Add("@taux1", MySqlDbType.Decimal).Value = tauxTaxe1;
                cmd.Parameters.Add("@taux2", MySqlDbType.Decimal).Value = tauxTaxe2;
                cmd.Parameters.Add("@exemp1", MySqlDbType.Int16).Value = Convert.ToInt16(taxe1Exempter);
                cmd.Parameters.Add("@exemp2", MySqlDbType.Int16).Value = Convert.ToInt16(taxe2Exempter);
                cmd.Parameters.Add("@exp1", MySqlDbType.String).Value = expedie1;
                cmd.Parameters.Add("@exp2", MySqlDbType.String).Value = expedie2;
                cmd.Parameters.Add("@exp3", MySqlDbType.String).Value = expedie3;
                cmd.Parameters.Add("@exp4", MySqlDbType.String).Value = expedie4;
                cmd.Parameters.Add("@descrip", MySqlDbType.String).Value = description;
                cmd.Parameters.Add("@trPaye", MySqlDbType.Decimal).Value = transportPaye;
                cmd.Parameters.Add("@transporteur", MySqlDbType.String).Value = transporteur;
                cmd.Parameters.Add("@dateEncours", MySqlDbType.Date).Value = DateEnCours;
                cmd.Parameters.Add("@dateEntransit", MySqlDbType.Date).Value = DateEnTransit;

                // Twenty-seven parameters follow the leading null; a column added to the table
                // needs a value here in the matching position.
                cmd.CommandText = "insert into requisitions values(null, @num, @idFourn, @idTransac, @idAS, @idCom, @idVendeur, @dateOuv, @dateFer, @statut, @noCredit, @modeRetour, @noRetour, @frRetour, @frTrans, @taux1, @taux2, @exemp1, @exemp2, @exp1, @exp2, @exp3, @exp4, @descrip, @trPaye, @transporteur,@dateEncours,@dateEntransit);";

                // If ExecuteNonQuery throws, Close, Clear and the key readback are skipped, but
                // the using block still disposes the Connexion.
                cmd.Connection.Open();

                cmd.ExecuteNonQuery();

                cmd.Connection.Close();
                cmd.Parameters.Clear();

                // LastInsertedId stays on the command after execution, so it can still be read
                // once the connection is closed; Convert.ToInt32 throws if the key exceeds the int
                // range.
                idRequisition = Convert.ToInt32(cmd.LastInsertedId);
            }            
        }

        /// <summary>
        /// Rewrites every editable column of the row whose idrequisitions equals idRequisition,
        /// sending the object's current values even where they are still defaults. If no row has
        /// that key, the statement changes nothing and raises no error.
        /// </summary>
        public void Update()
        {
            using(Connexion requis = new Connexion(true))
            {
                MySqlCommand cmd = requis.MySqlCommande;
                cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idRequisition;
                cmd.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFournisseur;
                cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;
                cmd.Parameters.Add("@idAS", MySqlDbType.Int32).Value = idAppelService;
                cmd.Parameters.Add("@idCom", MySqlDbType.Int32).Value = idCommande;
                cmd.Parameters.Add("@idVendeur", MySqlDbType.Int32).Value = idVendeur;
                cmd.Parameters.Add("@dateFer", MySqlDbType.Date).Value = dateFermeture;
                cmd.Parameters.Add("@statut", MySqlDbType.Int16).Value = (int)statut;
                cmd.Parameters.Add("@noCredit", MySqlDbType.String).Value = noCredit;
                cmd.Parameters.Add("@modeRetour", MySqlDbType.Int16).Value = (int)modeDeRetour;
                cmd.Parameters.Add("@noRetour", MySqlDbType.String).Value = noRetour;
                cmd.Parameters.Add("@frRetour", MySqlDbType.Decimal).Value = fraisRetour;
                cmd.Parameters.Add("@frTrans", MySqlDbType.Decimal).Value = fraisTransport;
                cmd.Parameters.Add("@taux1", MySqlDbType.Decimal).Value = tauxTaxe1;
                cmd.Parameters.Add("@taux2", MySqlDbType.Decimal).Value = tauxTaxe2;
                cmd.Parameters.Add("@exemp1", MySqlDbType.Int16).Value = Convert.ToInt16(taxe1Exempter);
                cmd.Parameters.Add("@exemp2", MySqlDbType.Int16).Value = Convert.ToInt16(taxe2Exempter);
                cmd.Parameters.Add("@exp1", MySqlDbType.String).Value = expedie1;
                cmd.Parameters.Add("@exp2", MySqlDbType.String).Value = expedie2;
                cmd.Parameters.Add("@exp3", MySqlDbType.String).Value = expedie3;
                cmd.Parameters.Add("@exp4", MySqlDbType.String).Value = expedie4;
                cmd.Parameters.Add("@descrip", MySqlDbType.String).Value = description;
                cmd.Parameters.Add("@trPaye", MySqlDbType.Decimal).Value = transportPaye;
                cmd.Parameters.Add("@transporteur", MySqlDbType.String).Value = transporteur;
                cmd.Parameters.Add("@dateEncours", MySqlDbType.Date).Value = DateEnCours;
                cmd.Parameters.Add("@dateEntransit", MySqlDbType.Date).Value = DateEnTransit;

                cmd.CommandText = "update requisitions set idfournisseur = @idFourn, idtransaction = @idTransac, idappel_service = @idAS, idcommande = @idCom, idvendeur = @idVendeur, date_fermeture = @dateFer, statut = @statut, no_credit = @noCredit, mode_retour = @modeRetour, no_retour = @noRetour, frais_retour = @frRetour, frais_transport = @frTrans, taux_taxe1 = @taux1, taux_taxe2 = @taux2, taxe1_exempter = @exemp1, taxe2_exempter = @exemp2, expedie1 = @exp1, expedie2 = @exp2, expedie3 = @exp3, expedie4 = @exp4, description = @descrip, transport_paye = @trPaye, transporteur = @transporteur, date_encours = @dateEncours, date_entransit = @dateEntransit where idrequisitions = @id;";

                cmd.Connection.Open();

                cmd.ExecuteNonQuery();

                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }            
        }

        /// <summary>
        /// Closes the requisition in a single statement that stores the given credit number, status
        /// 2 and the current DateTime.Now, bound as a Date parameter, without going through Update.
        /// </summary>
        public void Fermer(string credit)
        {
            using(Connexion requis = new Connexion(true))
            {
                MySqlCommand cmd = requis.MySqlCommande;
                cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idRequisition;
                cmd.Parameters.Add("@credit", MySqlDbType.String).Value = credit;
                // 2 is the position of Statut.ferme, the same value the last line of this method
                // sets on the object.
                cmd.Parameters.Add("@statut", MySqlDbType.Int16).Value = 2;
                cmd.Parameters.Add("@dateFermeture", MySqlDbType.Date).Value = DateTime.Now;

                cmd.CommandText = "update requisitions set no_credit = @credit, statut = @statut, date_fermeture = @dateFermeture where idrequisitions = @id;";

                cmd.Connection.Open();

                cmd.ExecuteNonQuery();

                cmd.Connection.Close();
                cmd.Parameters.Clear();

                // Only the status is copied onto the object; its noCredit and dateFermeture fields
                // keep their earlier values, and those are what a later Update on this object
                // sends.
                this.StatutDeLaRequisition = Statut.ferme;
            }            
        }

        /// <summary>
        /// One line of a requisition, tied to its parent by idRequisition, which only the
        /// constructor sets. Insert and Update both turn placeholder values into null before
        /// writing.
        /// </summary>
        public class RequisitionDetail
        {
            private int idRequisitionDetail;
            public int IdRequisitionDetail { get { return idRequisitionDetail; } }
            private int idRequisition;
            public int IdRequisition { get { return idRequisition; } }
            /// <summary>
            /// Null when the line has no stock item; Insert and Update treat 0 the same as null.
            /// </summary>
            private int? idStock;
            public int? IdStock { get { return idStock; } set { idStock = value; } }
            private decimal cout;
            public decimal Cout { get { return cout; } set { cout = value; } }
            private bool deduit;
            public bool Deduit { get { return deduit; } set { deduit = value; } }
            private decimal quantite;
            public decimal Quantite { get { return quantite; } set { quantite = value; } }
            private int succursale;
            public int Succursale { get { return succursale; } set { succursale = value; } }

            public string Description { get; set; }
            public int? IdUniteMesure { get; set; }

            /// <summary>
            /// The key passed for a new line is replaced by Insert; an existing line needs its
            /// stored key here for Update, Deduire and Supprimer to reach its row.
            /// </summary>
            public RequisitionDetail(Int32 idReqDetail, int idRequisition)
            {
                this.idRequisition = idRequisition;
                this.idRequisitionDetail = idReqDetail;
            }

            public void Insert()
            {

                // Normalization changes the object itself: 0 in idStock or IdUniteMesure becomes
                // null, and a null, empty or whitespace-only Description becomes null. For
                // example, idStock 0, IdUniteMesure 3 and Description "  " leave idStock null,
                // IdUniteMesure 3 and Description null before the parameters are added.
                if (this.idStock.HasValue)
                {
                    if (this.idStock.Value == 0)
                        this.idStock = null;
                }

                if (String.IsNullOrWhiteSpace(this.Description))
                    this.Description = null;

                if (this.IdUniteMesure.HasValue)
                {
                    if (this.IdUniteMesure.Value == 0)
                        this.IdUniteMesure = null;
                }

                using (Connexion reqD = new Connexion(true))
                {
                    MySqlCommand cmd = reqD.MySqlCommande;
                    cmd.Parameters.Add("@idReq", MySqlDbType.Int32).Value = idRequisition;
                    cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStock;
                    cmd.Parameters.Add("@cout", MySqlDbType.Decimal).Value = cout;
                    cmd.Parameters.Add("@deduit", MySqlDbType.Int16).Value = Convert.ToInt16(deduit);
                    cmd.Parameters.Add("@qte", MySqlDbType.Decimal).Value = quantite;
                    cmd.Parameters.Add("@succ", MySqlDbType.Int32).Value = succursale;
                    cmd.Parameters.Add("@descrip", MySqlDbType.String).Value = Description;
                    cmd.Parameters.Add("@idUM", MySqlDbType.Int32).Value = IdUniteMesure;

                    // The values are positional: generated key, parent requisition, stock item,
                    // cost, deducted flag as 0 or 1, quantity, succursale, description and unit.
                    cmd.CommandText = "insert into requisitions_detail values(null, @idReq, @idStck, @cout, @deduit, @qte, @succ, @descrip, @idUM);";

                    cmd.Connection.Open();

                    cmd.ExecuteNonQuery();

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    // The generated key becomes the id that Update, Deduire and Supprimer target.
                    idRequisitionDetail = Convert.ToInt32(cmd.LastInsertedId);
                } 
            }

            /// <summary>
            /// Applies the same normalization as Insert so both paths store null the same way.
            /// idRequisition is not in the set list, so a line cannot move to another requisition
            /// here.
            /// </summary>
            public void Update()
            {

                if (this.idStock.HasValue)
                {
                    if (this.idStock.Value == 0)
                        this.idStock = null;
                }

                if (String.IsNullOrWhiteSpace(this.Description))
                    this.Description = null;

                if (this.IdUniteMesure.HasValue)
                {
                    if (this.IdUniteMesure.Value == 0)
                        this.IdUniteMesure = null;
                }

                // Matches on idrequisitions_detail alone; a key of 0 or one that no longer exists
                // updates nothing.
                using (Connexion reqD =  new Connexion(true))
                {
                    MySqlCommand cmd = reqD.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idRequisitionDetail;
                    cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStock;
                    cmd.Parameters.Add("@cout", MySqlDbType.Decimal).Value = cout;
                    cmd.Parameters.Add("@deduit", MySqlDbType.Int16).Value = Convert.ToInt16(deduit);
                    cmd.Parameters.Add("@qte", MySqlDbType.Decimal).Value = quantite;
                    cmd.Parameters.Add("@succ", MySqlDbType.Int32).Value = succursale;
                    cmd.Parameters.Add("@descrip", MySqlDbType.String).Value = Description;
                    cmd.Parameters.Add("@idUM", MySqlDbType.Int32).Value = IdUniteMesure;

                    cmd.CommandText = "update requisitions_detail set idstock = @idStck, cout = @cout, deduit = @deduit, quantite = @qte, succursale = @succ, description = @descrip, idunite_mesure = @idUM where idrequisitions_detail = @id;";

                    cmd.Connection.Open();

                    cmd.ExecuteNonQuery();

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Sets deduit to 1 in the database only; the deduit field on this object is left as it
            /// was, and a later Update sends that field.
            /// </summary>
            public void Deduire()
            {
                using(Connexion reqD = new Connexion(true))
                {
                    MySqlCommand cmd = reqD.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idRequisitionDetail;

                    cmd.CommandText = "update requisitions_detail set deduit = 1 where idrequisitions_detail = @id;";

                    cmd.Connection.Open();

                    cmd.ExecuteNonQuery();

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Removes only the requisitions_detail row; DetailDeduit rows that carry the same
            /// detail id are not touched by this method.
            /// </summary>
            public void Supprimer()
            {
                using (Connexion reqD = new Connexion(true))
                {
                    MySqlCommand cmd = reqD.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idRequisitionDetail;

                    cmd.CommandText = "delete from requisitions_detail where idrequisitions_detail = @id;";

                    cmd.Connection.Open();

                    cmd.ExecuteNonQuery();

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }
        }

        /// <summary>
        /// Records a quantity taken from one location for one detail line. All three values are
        /// fixed by the constructor and have no setters.
        /// </summary>
        public class DetailDeduit
        {
            private int idRequisitionDetail;
            public int IdRequisitionDetail { get { return idRequisitionDetail; } }

            private int idLocalisation;
            public int IdLocalisation { get { return idLocalisation; } }

            private decimal quantite;
            public decimal Quantite { get { return quantite; } }

            public DetailDeduit(int idDetail, int idLoc, decimal qte)
            {
                idRequisitionDetail = idDetail;
                idLocalisation = idLoc;
                quantite = qte;
            }

            /// <summary>
            /// Inserts the three values positionally with no generated key, so nothing is read
            /// back; calling it twice with the same values sends the same row twice.
            /// </summary>
            public void Insert()
            {
                using(Connexion detailDeduit = new Connexion(true))
                {
                    MySqlCommand cmd = detailDeduit.MySqlCommande;
                    cmd.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = idRequisitionDetail;
                    cmd.Parameters.Add("@idLoc", MySqlDbType.Int32).Value = idLocalisation;
                    cmd.Parameters.Add("@qte", MySqlDbType.Decimal).Value = quantite;

                    cmd.CommandText = "insert into requisitions_detail_deduit values(@idDtl, @idLoc, @qte);";

                    cmd.Connection.Open();

                    cmd.ExecuteNonQuery();

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Matches on idrequisitions_detail only, so it removes the rows for every location of
            /// that detail line, not only the one named by this object's idLocalisation.
            /// </summary>
            public void Delete()
            {
                using (Connexion detailDeduit = new Connexion(true))
                {
                    MySqlCommand cmd = detailDeduit.MySqlCommande;
                    cmd.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = idRequisitionDetail;

                    cmd.CommandText = "delete from requisitions_detail_deduit where idrequisitions_detail = @idDtl;";

                    cmd.Connection.Open();

                    cmd.ExecuteNonQuery();

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }
        }
    }
}
