/*
 * Loads the detail lines of one transaction from the detail_transaction table and turns each row
 * into an object ready for display. The full constructor copies the columns, looks up a stock
 * number, and sets four flag values (Mesurer, Commander, Livrer, Facturer) from the statut and the
 * quantities. The static loader reads the rows ordered by groupe then Sequence. After each line
 * that has note or piece text, it inserts a note-only object built with the empty constructor. All
 * queries go through one static ConnexionMySQL shared by every instance: parameters and text are
 * set, the connection is opened and read, then everything is closed and cleared in a finally
 * block.
 */
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace RENSATIX.VirtualMode
{
    /// <summary>
    /// Holds either a real transaction line built by the full constructor or a note-only line built
    /// by the loader; the four flag values stay 0 on the parameterless constructor.
    /// </summary>
    internal class VmDtlTransac
    {

        #region VARIABLES

        private int idLigneTransaction;
        private int idTransaction;
        private int sequence;
        private int idProduit;
        private int idStock;
        private int idDecoration;
        private int idUniteMesure;
        private int idCommande;
        private int statut;
        private int idSuccursale;
        private int idLocalisation;
        private int groupe;
        /// <summary>
        /// These four flags are set only by the statut switch in the full constructor, with values
        /// from 0 to 3; a statut without a case leaves all four at 0.
        /// </summary>
        private int mesurer, livrer, commander, facturer;
        private int noStock;
        private string noFacture;
        private string description;
        private string noFournisseur;
        private string piece;
        private string note;
        private string factureAcomba;
        private string commentaireProf;
        private string listeLocalisation;
        private double qteCommande;
        private double qteExpedie;
        private double qteASuivre;
        private double cout;
        private double prix;
        private double escompte;
        private double tps;
        private double tvp;
        private double mtnPayeInstallation;
        private double fraisTransport;
        private DateTime dateFactureRensatix;
        private DateTime dateFactureAcomba;
        private bool fraisTransportProf;
        private bool cueilletteImprime;
        private bool estUneNote;

        // Connexion à la base de donnée
        private static ConnexionMySQL connexion = new ConnexionMySQL();

        /// <summary>
        /// IdLigneTransaction, IdTransaction, IdDecoration, IdSuccursale, IdLocalisation and
        /// EstUneNote have no setter, so only the full constructor or code inside this class (as
        /// the loader does for note rows) can give them a value.
        /// </summary>
        public int IdLigneTransaction { get { return this.idLigneTransaction; }}
        public int IdTransaction { get { return this.idTransaction; } }
        public int Sequence { get { return this.sequence; } set { this.sequence = value; } }
        public int IdProduit { get { return this.idProduit; } set { this.idProduit = value; } }
        public int IdStock { get { return this.idStock; } set { this.idStock = value; } }
        public int IdDecoration { get { return this.idDecoration; } }
        public int IdUniteMesure { get { return this.idUniteMesure; } set { this.idUniteMesure = value; } }
        public int IdCommande { get { return this.idCommande; } set { this.idCommande = value; } }
        public int Statut {get {return this.statut;} set { this.statut = value; }}
        public int IdSuccursale {get {return this.idSuccursale;}}
        public int IdLocalisation {get {return this.idLocalisation;}}
        public int Groupe { get { return this.groupe; } set { this.groupe = value; } }
        public int NoStock {get {return this.noStock;} set{this.noStock = value;}}
        public string NoFacture { get { return this.noFacture; } set { this.noFacture = value; } }
        public string Description { get { return this.description; } set { this.description = value; } }
        public string NoFournisseur { get { return this.noFournisseur; } set { this.noFournisseur = value; } }
        public string Piece {get {return this.piece;} set{this.piece = value;}}
        public string Note {get{return this.note;} set{this.note = value;}}
        public string FactureAcomba {get{return this.factureAcomba;} set{this.factureAcomba = value;}}
        public string CommentaireProf { get { return this.commentaireProf; } set { this.commentaireProf = value; } }
        public string ListeLocalisation {get {return this.listeLocalisation;} set{this.listeLocalisation = value;}}
        public double QteCommande { get { return this.qteCommande; } set { this.qteCommande = value; } }
        public double QteExpedie { get { return this.qteExpedie; } set { this.qteExpedie = value; } }
        public double QteASuivre {get {return this.qteASuivre;} set {this.qteASuivre = value;}}
        public double Cout { get { return this.cout; } set { this.cout = value; } }
        public double Prix { get { return this.prix; } set { this.prix = value; }}
        public double Escompte {get {return this.escompte;} set{this.escompte = value;}}
        public double Tps { get { return this.tps; } set { this.tps = value; } }
        public double Tvp { get { return this.tvp; } set { this.tvp = value; } }
        public double MtnPayeInstallation {get {return this.mtnPayeInstallation;} set{this.mtnPayeInstallation = value;}}
        public double FraisTransport {get {return this.fraisTransport;} set{this.fraisTransport = value;}}
        /// <summary>
        /// Computed on each read from Prix, qteCommande and escompte; the shipped quantity plays no
        /// part.
        /// </summary>
        public double Total
        {
            get
            {
                // A discount above 1 is treated as a percentage: it is rounded to two decimals,
                // divided by 100 and written back to the field, so the conversion happens once and
                // later reads of Escompte return the fraction; values of 1 or less are used as
                // fractions unchanged.
                if ( this.escompte > 1 ) this.escompte = Math.Round(this.escompte, 2, MidpointRounding.AwayFromZero ) / 100;
                // Example: Prix 10, qteCommande 3, escompte 15 becomes 0.15, so 30 - (30 * 0.15) =
                // 25.5, rounded half away from zero to two decimals.
                return Math.Round( ( this.Prix * this.qteCommande ) - ( ( this.Prix * this.qteCommande ) * this.escompte ), 2, MidpointRounding.AwayFromZero );
            }
        }
        public DateTime DateFactureRensatix {get {return this.dateFactureRensatix;} set {this.dateFactureRensatix = value;}}
        public DateTime DateFactureAcomba {get{return this.dateFactureAcomba;} set{this.dateFactureAcomba = value;}}
        public bool FraisTransportProf {get {return this.fraisTransportProf;} set{this.fraisTransportProf = value;}}
        public bool CueilletteImprime {get {return this.cueilletteImprime;} set{this.cueilletteImprime = value;}}
        public bool EstUneNote { get { return this.estUneNote; } }
        public int Mesurer { get { return this.mesurer; } set { this.mesurer = value; } }
        public int Commander { get { return this.commander; } set { this.commander = value; } }
        public int Livrer { get { return this.livrer; } set { this.livrer = value; } }
        public int Facturer { get { return this.facturer; } set { this.facturer = value; } }
        #endregion

        /// <summary>
        /// Leaves every field at its default (0, null, false, DateTime.MinValue); the loader uses
        /// it for note-only rows, so their Total is 0.
        /// </summary>
        public VmDtlTransac()
        {
        }

        /// <summary>
        /// Parameters are numbered 0 to 33 in the same order that GetLstDtlTransacParTransaction
        /// reads columns by index from SELECT *, so a change to the table's column order or to this
        /// list must be made in both places.
        /// </summary>
        public VmDtlTransac
            (
                int idLigneTransaction,             // 0
                int idTransaction,                  // 1
                string noFacture,                   // 2
                int sequence,                       // 3
                int idProduit,                      // 4
                int idStock,                        // 5
                int idDecoration,                   // 6
                string description,                 // 7
                string noFournisseur,               // 8
                double qteCommande,                 // 9
                double qteExpedie,                  // 10
                double qteAsuivre,                  // 11
                int idUniteMesure,                  // 12
                double cout,                        // 13
                double prix,                        // 14
                double escomptePourcentage,         // 15
                String piece,                       // 16
                String note,                        // 17
                double montantTPS,                  // 18
                double montantTVP,                  // 19
                double montantPayeInstallation,     // 20
                int idBonDeCommande,                // 21
                DateTime dateFactureRensatix,      // 22
                DateTime dateFactureAcomba,         // 23
                String factureAcomba,               // 24
                int statut,                         // 25
                int idSuccursale,                   // 26 
                double fraisTransport,              // 27
                int idLocalisation,                 // 28
                string commentaireProf,             // 29
                Boolean FraisTransportProfitabilite,// 30
                string listeLocalisation,           // 31
                int groupe,                         // 32
                int cueilletteImprime               // 33
            )
        {
                this.idTransaction = idTransaction;
                this.idLigneTransaction = idLigneTransaction;
                this.noFacture = noFacture;
                this.sequence = sequence;
                this.idProduit = idProduit;
                this.idStock = idStock;
                // NoStock is not a column; it comes from Stock.GetNumeroParId for every line
                // built, and in the loader that call happens while the reader is still open.
                this.noStock = Stock.GetNumeroParId(this.idStock);
                this.idDecoration = idDecoration;
                this.description = description;
                this.noFournisseur = noFournisseur;
                this.qteCommande = qteCommande;
                this.qteExpedie = qteExpedie;
                this.qteASuivre = qteAsuivre;
                this.idUniteMesure = idUniteMesure;
                this.cout = cout;
                this.prix = prix;
                // Stored as received; any conversion from percentage to fraction happens only in
                // Total.
                this.escompte = escomptePourcentage;
                this.piece = piece;
                this.note = note;
                this.tps = montantTPS;
                this.tvp = montantTVP;
                this.mtnPayeInstallation = montantPayeInstallation;
                this.idCommande = idBonDeCommande;
                this.dateFactureRensatix = dateFactureRensatix;
                this.dateFactureAcomba = dateFactureAcomba;
                this.factureAcomba = factureAcomba;
                this.statut = statut;
                this.idSuccursale = idSuccursale;
                this.fraisTransport = fraisTransport;
                this.idLocalisation = idLocalisation;
                this.commentaireProf = commentaireProf;
                this.groupe = groupe;
                this.FraisTransportProf = FraisTransportProfitabilite;
                this.listeLocalisation = listeLocalisation;
                // The column arrives as an int; any nonzero value gives true.
                this.cueilletteImprime = Convert.ToBoolean(cueilletteImprime);
            // Each case sets only the flags it names and the rest keep their current value, for
            // example statut 4 leaves livrer at 0 and statut 7 leaves facturer at 0.
            switch (this.statut)
            {
                // Statut 0 and 12 derive the flags from quantities. Example: qteASuivre 0,
                // qteExpedie 2, qteCommande 5 gives livrer 1, then commander 1 because something
                // shipped, then facturer 1 because 2 < 5; with qteExpedie 5 facturer would be 0.
                case 0:
                case 12:
                    if (this.qteASuivre > 0)
                    {
                        this.commander = 1;
                    }
                    else
                    {
                        this.livrer = 1;
                    }

                    if (this.qteExpedie > 0)
                    {
                        this.commander = 1;
                    }

                    if (this.qteExpedie >= this.qteCommande)
                        this.facturer = 0;
                    else
                        this.facturer = 1;

                    // These checks come after the quantity checks, so a match replaces every flag
                    // set above; the && short-circuits, so the category lookup runs only when
                    // idProduit is positive.
                    if (this.idProduit > 0 &&
                        Categorie.GetPasDincidenceParCategorie(Singleton.GetInstance.GetDatabase.GetProduit.GetIdCategorieParProduit(this.idProduit)))
                    {
                        this.mesurer = 1;
                        this.commander = 1;
                        this.livrer = 3;
                        this.facturer = 0;
                    }
                    else if (this.idProduit == 0 && this.idStock == 0)
                    {
                        this.mesurer = 0;
                        this.commander = 0;
                        this.livrer = 1;
                        this.facturer = 0;
                    }
                    break;

                case 1:
                case 2:
                    this.commander = 1;
                    this.livrer = 1;
                    this.facturer = 1;
                    break;

                case 3:
                    this.commander = 3;
                    this.livrer = 1;
                    this.facturer = 1;
                    break;

                // Statut 4 and 5 set the same values and do not touch livrer.
                case 4:
                    this.commander = 2;
                    this.facturer = 1;
                    break;

                case 5:
                    this.commander = 2;
                    this.facturer = 1;
                    break;

                case 6:
                    this.commander = 2;
                    this.livrer = 3;
                    this.facturer = 1;
                    break;

                case 7:
                case 13:
                    this.commander = 1;
                    this.livrer = 2;
                    break;

                case 8:
                case 14:
                    this.commander = 1;
                    this.livrer = 1;
                    this.facturer = 2;
                    break;

                case 9:
                    this.mesurer = 1;
                    this.commander = 1;
                    this.livrer = 1;
                    this.facturer = 1;
                    break;

                case 10:
                    this.commander = 1;
                    this.livrer = 3;
                    this.facturer = 1;
                    break;

                // Statut 11 sets facturer and leaves the other three at 0.
                case 11:
                    this.facturer = 1;
                    break;
            }
        }

        /// <summary>
        /// Returns the lines of one transaction ordered by groupe then Sequence, with a note row
        /// placed right after each line that has note or piece text; an unknown id gives an empty
        /// list.
        /// </summary>
        public static List<VmDtlTransac> GetLstDtlTransacParTransaction(int idTransac)
        {
            // On ajoute les paramètres à la commande
            connexion.Commande.Parameters.Add("@idTransaction", MySqlConnector.MySqlDbType.Int32).Value = idTransac;

            // On ajoute le nom de la procédure
            connexion.Commande.CommandText = ("SELECT * FROM detail_transaction WHERE IdTransaction=@idTransaction ORDER BY groupe, Sequence;");

            // Declared before the try so the finally block can close it; it stays null if Ouvrir
            // or ExecuteReader throws, which the null check covers.
            MySqlConnector.MySqlDataReader dr = null;
            try
            {
            // On se connecte à la base de données
            connexion.Ouvrir();

            // On fait une requête SQL
            dr = connexion.ExecuteReader();

            // On remplie la liste
            List<VmDtlTransac> lst = new List<VmDtlTransac>();
            // Per row, the line is added first and its optional note row second, so list order
            // keeps each note directly under its product.
            while (dr.Read())
            {
                VmDtlTransac dtlTransac = new VmDtlTransac(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2), dr.GetInt32(3), dr.GetInt32(4), dr.GetInt32(5), dr.GetInt32(6), dr.GetString(7), dr.GetString(8), dr.GetDouble(9), dr.GetDouble(10), dr.GetDouble(11), dr.GetInt32(12), dr.GetDouble(13), dr.GetDouble(14), dr.GetDouble(15), dr.GetString(16), dr.GetString(17), dr.GetDouble(18), dr.GetDouble(19), dr.GetDouble(20), dr.GetInt32(21), dr.GetDateTime(22), dr.GetDateTime(23), dr.GetString(24), dr.GetInt32(25), dr.GetInt32(26), dr.GetDouble(27), dr.GetInt32(28), dr.GetString(29), dr.GetBoolean(30), dr.GetString(31), dr.GetInt32(32), dr.GetInt32(33));
                lst.Add(dtlTransac);

                //On recupere les notes et on les places dans la liste des dtltransac pour qu'elle sorte dans la facture avec les produits
                string note = String.Empty;
                // The note text is Note, then Piece on a new line; whitespace-only values are
                // ignored. Example: Note "A" and Piece "B" give "A" + newline + "B"; only Piece
                // "B" gives "B".
                if (!string.IsNullOrWhiteSpace(dtlTransac.Note))
                {
                    note = dtlTransac.Note;
                }

                if (!string.IsNullOrWhiteSpace(dtlTransac.Piece))
                {
                    if (!string.IsNullOrWhiteSpace(note))
                    {
                        note = note + Environment.NewLine + dtlTransac.Piece;
                    }
                    else
                    {
                        note = dtlTransac.Piece;
                    }
                }

                if (!string.IsNullOrWhiteSpace(note))
                {
                    // The note row carries only sequence, note and estUneNote; its ids, quantities
                    // and flags stay at their defaults.
                    VmDtlTransac vmNote = new VmDtlTransac();
                    // Post-increment: the note row takes the line's original sequence, and the
                    // line's own sequence is then raised by one; the order of the returned list
                    // comes from insertion, not from these values.
                    vmNote.sequence = dtlTransac.sequence++;
                    vmNote.note = note;
                    vmNote.estUneNote = true;

                    lst.Add(vmNote);
                }
            }

            return lst;
            }
            finally
            {
                // Runs whether reading succeeded or threw. It closes the reader before the
                // connection and clears the parameters, so @idTransaction is not left on the
                // shared command for the next query.
                if (dr != null) dr.Close();
                // On ferme la connexion
                connexion.Fermer();
                connexion.ViderParametres();
            }
        }
    }
}
