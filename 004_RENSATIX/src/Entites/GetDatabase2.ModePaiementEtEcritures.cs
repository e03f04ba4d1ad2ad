/*
 * Reads payment modes, journal entries and their detail lines, cash discrepancies, and
 * work-in-progress expenses from MySQL and maps each row by column position into the matching
 * Comptabilite or TravauxEnCours object. Every method works on a MySqlCommand supplied by the
 * caller: it sets CommandText and any parameters, runs a reader, builds the result and disposes or
 * closes the reader so the same command and connection can run the next query. Most parameterised
 * methods also clear their parameters afterwards so the shared command can take the same names
 * again. Mapping by position means the select * queries depend on the table's column order.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static RENSATIX.Comptabilite.EcritureComptable;
using static RENSATIX.frmRapportGestion2;


namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        /// <summary>
        /// Its three readers map mode_paiement_s the same way: column 0 id, 1 name, 2 type enum, 3
        /// active flag, 4 card type enum, 5 an optional decimal.
        /// </summary>
        public class ModePaiement
        {
            public ModePaiement()
            {

            }
            /// <summary>
            /// With seulementActif true only rows with actif = 1 are returned; both queries sort by
            /// name. This method adds no parameters, so it leaves the command's parameter
            /// collection as it found it.
            /// </summary>
            public List<Comptabilite.ModePaiement> GetLstModePaiement(MySqlCommand commande, bool seulementActif)
            {
                if (seulementActif)
                    commande.CommandText = "select * from mode_paiement_s where actif = 1 order by nom;";
                else
                    commande.CommandText = "select * from mode_paiement_s order by nom;";

                var lecteur = commande.ExecuteReader();
                var lst = new List<Comptabilite.ModePaiement>();

                while (lecteur.Read())
                {
                    // Columns 2 to 4 are read as Int16; Convert.ToBoolean turns column 3 into true
                    // for any non-zero value. A NULL in column 5 becomes a null decimal instead of
                    // throwing in GetDecimal.
                    lst.Add(new Comptabilite.ModePaiement(lecteur.GetInt32(0), lecteur.GetString(1), (Comptabilite.ModePaiement.Type)lecteur.GetInt16(2),
                        Convert.ToBoolean(lecteur.GetInt16(3)), (Comptabilite.ModePaiement.TypeDeCarte)lecteur.GetInt16(4),
                        lecteur.IsDBNull(5) == true ? (decimal?)null : lecteur.GetDecimal(5)));
                }
                // The reader must be disposed before the command's connection can execute another
                // query.
                lecteur.Dispose();
                return lst;
            }
            /// <summary>
            /// Returns null when no row has this id; only the first row read is used.
            /// </summary>
            public Comptabilite.ModePaiement GetModePaiementParId(MySqlCommand commande, int idMP)
            {
                commande.Parameters.Add("@idMP", MySqlDbType.Int32).Value = idMP;
                commande.CommandText = "select * from mode_paiement_s where idmode_paiement = @idMP;";

                var lecteur = commande.ExecuteReader();
                Comptabilite.ModePaiement mp = null;

                if (lecteur.Read())
                {
                    mp = new Comptabilite.ModePaiement(lecteur.GetInt32(0), lecteur.GetString(1), (Comptabilite.ModePaiement.Type)lecteur.GetInt16(2),
                         Convert.ToBoolean(lecteur.GetInt16(3)), (Comptabilite.ModePaiement.TypeDeCarte)lecteur.GetInt16(4),
                         lecteur.IsDBNull(5) == true ? (decimal?)null : lecteur.GetDecimal(5));
                }
                lecteur.Dispose();
                // Clearing removes @idMP so a later call on the same command can add it again.
                commande.Parameters.Clear();
                return mp;
            }
            /// <summary>
            /// The join fixes r.idrecevable to the given id, so a mode is found only if it is
            /// linked to that recevable in recevable_mode_paiement. A name that exists but is not
            /// linked returns null; if several linked rows share the name, only the first is
            /// returned.
            /// </summary>
            public Comptabilite.ModePaiement GetModePaiementParnom(MySqlCommand commande, string nom, int idRecevable)
            {
                commande.Parameters.Add("@rec", System.Data.DbType.Int32).Value = idRecevable;
                commande.Parameters.Add("@nom", MySqlDbType.String).Value = nom;
                commande.CommandText = "select mp.* from mode_paiement_s as mp join recevable_mode_paiement as r on r.idrecevable = @rec and r.idmode_paiement = mp.idmode_paiement where mp.nom = @nom;";

                var lecteur = commande.ExecuteReader();
                Comptabilite.ModePaiement mp = null;

                if (lecteur.Read())
                {
                    mp = new Comptabilite.ModePaiement(lecteur.GetInt32(0), lecteur.GetString(1), (Comptabilite.ModePaiement.Type)lecteur.GetInt16(2),
                         Convert.ToBoolean(lecteur.GetInt16(3)), (Comptabilite.ModePaiement.TypeDeCarte)lecteur.GetInt16(4),
                         lecteur.IsDBNull(5) == true ? (decimal?)null : lecteur.GetDecimal(5));
                }
                lecteur.Dispose();
                commande.Parameters.Clear();
                return mp;
            }

        }
        /// <summary>
        /// Reads journal entries and their detail lines. Entries map ecriture_comptable columns as
        /// 0 to 3 integers, 4 the date, 5 an optional text, 6 an optional amount, 7 the module, 8
        /// the entry type, 9 and 10 flags, 11 an integer.
        /// </summary>
        public class EcritureComptable
        {
            public EcritureComptable()
            {

            }
            /// <summary>
            /// Finds other entries on the same calendar day with exactly the same description,
            /// leaving out the entry whose id is passed. For example, an entry saved at 14:30
            /// matches one saved at 09:00 that day, because both the parameter (date.Date) and the
            /// column (date(date)) lose their time part.
            /// </summary>
            public List<Comptabilite.EcritureComptable> GetEcritureDoublon(MySqlCommand commande, DateTime date, string description, int idEcritureOriginale)
            {

                commande.Parameters.Add("@id", DbType.Int32).Value = idEcritureOriginale;
                commande.Parameters.Add("@date", System.Data.DbType.Date).Value = date.Date;
                commande.Parameters.Add("@descrip", System.Data.DbType.String).Value = description;
                commande.CommandText = "select * from ecriture_comptable where date(date) = @date and description = @descrip and idecriture_comptable <> @id;";
                var lecteur = commande.ExecuteReader();

                var liste = new List<Comptabilite.EcritureComptable>();

                while (lecteur.Read())
                {
                    string memo = null;
                    // Columns 5 and 6 may be NULL, so they are read only after IsDBNull checks;
                    // the other columns are read directly.
                    if (!lecteur.IsDBNull(5))
                        memo = lecteur.GetString(5);

                    decimal? montant = null;
                    if (!lecteur.IsDBNull(6))
                        montant = lecteur.GetDecimal(6);

                    liste.Add(new Comptabilite.EcritureComptable(lecteur.GetInt32(0), lecteur.GetInt32(1), lecteur.GetInt32(2), lecteur.GetInt32(3),
                    lecteur.GetDateTime(4), memo, montant, (Module)lecteur.GetInt16(7), (TypeEcritureComptable)lecteur.GetInt16(8),
                    Convert.ToBoolean(lecteur.GetInt16(9)), Convert.ToBoolean(lecteur.GetInt16(10)), lecteur.GetInt32(11)));
                }

                // Close ends the reader just as Dispose does, freeing the connection for the next
                // command.
                lecteur.Close();
                commande.Parameters.Clear();
                return liste;
            }
            /// <summary>
            /// Loads the whole table with no filter and no parameters, using the same positional
            /// mapping as the other entry readers.
            /// </summary>
            public List<Comptabilite.EcritureComptable> GetLstEcriture(MySqlCommand commande)
            {
                commande.CommandText = "select * from ecriture_comptable;";
                var lecteur = commande.ExecuteReader();

                var liste = new List<Comptabilite.EcritureComptable>();

                while (lecteur.Read())
                {
                    string memo = null;
                    if (!lecteur.IsDBNull(5))
                        memo = lecteur.GetString(5);

                    decimal? montant = null;
                    if (!lecteur.IsDBNull(6))
                        montant = lecteur.GetDecimal(6);

                    liste.Add(new Comptabilite.EcritureComptable(lecteur.GetInt32(0), lecteur.GetInt32(1), lecteur.GetInt32(2), lecteur.GetInt32(3),
                    lecteur.GetDateTime(4), memo, montant, (Module)lecteur.GetInt16(7), (TypeEcritureComptable)lecteur.GetInt16(8),
                    Convert.ToBoolean(lecteur.GetInt16(9)), Convert.ToBoolean(lecteur.GetInt16(10)), lecteur.GetInt32(11)));
                }

                lecteur.Close();
                return liste;
            }
            /// <summary>
            /// BETWEEN is inclusive at both ends and compares days only, so du and au set to the
            /// same day return that one day. Module and type must both match.
            /// </summary>
            public List<Comptabilite.EcritureComptable> GetLstEcritureParDate(MySqlCommand commande, DateTime du, DateTime au, Comptabilite.EcritureComptable.Module module, TypeEcritureComptable type)
            {
                commande.Parameters.Add("@du", System.Data.DbType.Date).Value = du.Date;
                commande.Parameters.Add("@au", System.Data.DbType.Date).Value = au.Date;
                // The enums are cast to int and bound as Int16 values to match the module and type
                // columns.
                commande.Parameters.Add("@module", System.Data.DbType.Int16).Value = (int)module;
                commande.Parameters.Add("@type", System.Data.DbType.Int16).Value = (int)type;

                commande.CommandText = "select * from ecriture_comptable where date(date) between @du and @au and module = @module and type = @type;";
                var lecteur = commande.ExecuteReader();

                var liste = new List<Comptabilite.EcritureComptable>();

                while (lecteur.Read())
                {
                    string memo = null;
                    if (!lecteur.IsDBNull(5))
                        memo = lecteur.GetString(5);

                    decimal? montant = null;
                    if (!lecteur.IsDBNull(6))
                        montant = lecteur.GetDecimal(6);

                    liste.Add(new Comptabilite.EcritureComptable(lecteur.GetInt32(0), lecteur.GetInt32(1), lecteur.GetInt32(2), lecteur.GetInt32(3),
                    lecteur.GetDateTime(4), memo, montant, (Module)lecteur.GetInt16(7), (TypeEcritureComptable)lecteur.GetInt16(8),
                    Convert.ToBoolean(lecteur.GetInt16(9)), Convert.ToBoolean(lecteur.GetInt16(10)), lecteur.GetInt32(11)));
                }

                lecteur.Close();
                return liste;
            }
            public bool NumeroChequeUtilise(MySqlCommand commande, int idEcritureEnCours, int idPaiementFournisseurEnCours, int idPaiementClientEnCours, int idCompte, int numCheque)
            {
                if (idEcritureEnCours > 0)
                    commande.Parameters.Add("@idEcriture", MySqlDbType.Int32).Value = idEcritureEnCours;

                if (idPaiementFournisseurEnCours > 0)
                    commande.Parameters.Add("@idPaiement", MySqlDbType.Int32).Value = idPaiementFournisseurEnCours;

                if (idPaiementClientEnCours > 0)
                    commande.Parameters.Add("@idPmtClient", MySqlDbType.Int32).Value = idPaiementClientEnCours;

                commande.Parameters.Add("@idCompte", MySqlDbType.Int32).Value = idCompte;
                commande.Parameters.Add("@numCheque", MySqlDbType.Int32).Value = numCheque;
                // Only journal detail lines whose debit_credit column equals 1 count in the first
                // branch; the two payment branches check only the account.
                commande.Parameters.Add("@credit", MySqlDbType.Int16).Value = 1;
                // Each piece ends with a space so the next optional clause or UNION ALL joins
                // correctly; removing a trailing space would merge keywords.
                commande.CommandText = "select ch.numero_cheque from ecriture_comptable_cheque as ch " +
                    "join ecriture_comptable_detail as dtl on dtl.idecriture = ch.idecriture_comptable and dtl.idcompte = @idCompte and dtl.debit_credit = @credit where ch.numero_cheque = @numCheque ";
                if (idEcritureEnCours > 0)
                    commande.CommandText += " and ch.idecriture_comptable <> @idEcriture ";

                // UNION ALL keeps duplicates, which does not matter because only the presence of
                // any row is tested. Example: supplier payment id 15, other ids 0, adds only "and
                // pmt.idfournisseur_paiement <> @idPaiement" to the second branch.
                commande.CommandText += "union all " +
                    "select pmt.numero_cheque from fournisseur_s_paiement as pmt join fournisseur_s_paiement_gl as gl on gl.idpaiement = pmt.idfournisseur_paiement and gl.idcompte = @idCompte where pmt.numero_cheque = @numCheque ";
                if (idPaiementFournisseurEnCours > 0)
                    commande.CommandText += "and pmt.idfournisseur_paiement <> @idPaiement ";

                commande.CommandText += "union all " +
                    "select pmt.numero_cheque from transactions_paiement as pmt join transactions_paiement_gl as gl on gl.idpaiement = pmt.idpaiement and gl.idcompte = @idCompte where pmt.numero_cheque = @numCheque ";

                if (idPaiementClientEnCours > 0)
                    commande.CommandText += "and pmt.idpaiement <> @idPmtClient";
                commande.CommandText += ";";


                var lecteur = commande.ExecuteReader();
                // HasRows is read before the reader is disposed, because it cannot be read
                // afterwards.
                var HasRows = lecteur.HasRows;
                lecteur.Dispose();
                commande.Parameters.Clear();
                return HasRows;
            }
            /// <summary>
            /// Loads every entry of one type and adds column 12: the sum of the absolute values of
            /// the entry's detail amounts where debit_credit = 0, or 0 when there are none.
            /// </summary>
            public List<Comptabilite.EcritureComptable> GetLstEcriturePourIdentifierDoublon(MySqlCommand commande, TypeEcritureComptable type)
            {
                commande.Parameters.Add("@type", System.Data.DbType.Int16).Value = (int)type;
                // IFNULL turns the NULL that SUM gives over no rows into 0, so GetDecimal(12)
                // never meets a NULL.
                commande.CommandText = "select e.*, ifnull((select sum(abs(dtl.montant)) from ecriture_comptable_detail as dtl where dtl.idecriture = e.idecriture_comptable and dtl.debit_credit = 0),0) " +
                    "from ecriture_comptable as e where e.type = @type;";

                var lecteur = commande.ExecuteReader();

                var liste = new List<Comptabilite.EcritureComptable>();

                while (lecteur.Read())
                {
                    string memo = null;
                    if (!lecteur.IsDBNull(5))
                        memo = lecteur.GetString(5);

                    decimal? montant = null;
                    if (!lecteur.IsDBNull(6))
                        montant = lecteur.GetDecimal(6);

                    var ecriture = new Comptabilite.EcritureComptable(lecteur.GetInt32(0), lecteur.GetInt32(1), lecteur.GetInt32(2), lecteur.GetInt32(3),
                    lecteur.GetDateTime(4), memo, montant, (Module)lecteur.GetInt16(7), (TypeEcritureComptable)lecteur.GetInt16(8),
                    Convert.ToBoolean(lecteur.GetInt16(9)), Convert.ToBoolean(lecteur.GetInt16(10)), lecteur.GetInt32(11));
                    // Appending the total lets two entries be compared on description and amount
                    // together. Example: details of -500 and 250 on that side give abs values 500
                    // and 250, so "Loyer" becomes "Loyer " followed by 750 as formatted by
                    // decimal.ToString in the current culture.
                    ecriture.Description += " " + lecteur.GetDecimal(12).ToString();
                    liste.Add(ecriture);
                }

                lecteur.Dispose();
                commande.Parameters.Clear();
                return liste;
            }
            /// <summary>
            /// Reads every detail line: columns 0 to 2 integers, 3 a decimal, 4 the debit/credit
            /// enum from Int16, 5 an integer, and 6 an optional decimal.
            /// </summary>
            public List<Comptabilite.EcritureComptable.Detail> GetLstDetail(MySqlCommand commande)
            {
                commande.CommandText = "select * from ecriture_comptable_detail;";
                var lecteur = commande.ExecuteReader();

                var liste = new List<Comptabilite.EcritureComptable.Detail>();

                while (lecteur.Read())
                {
                    decimal? montant = null;
                    if (!lecteur.IsDBNull(6))
                        montant = lecteur.GetDecimal(6);

                    liste.Add(new Comptabilite.EcritureComptable.Detail(lecteur.GetInt32(0), lecteur.GetInt32(1), lecteur.GetInt32(2), lecteur.GetDecimal(3),
                    (Comptabilite.EcritureComptable.Detail.DebitCredit)lecteur.GetInt16(4), lecteur.GetInt32(5), montant));
                }
                lecteur.Close();
                return liste;
            }
        }
        /// <summary>
        /// Reads one ecart_caisse row by id, returning null when it is missing; columns 5 and 6
        /// become booleans, true when non-zero.
        /// </summary>
        public class EcartCaisse
        {
            public EcartCaisse() { }
            public Comptabilite.Client.EcartCaisse GetEcartCaisse(MySqlCommand commande, int id)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                commande.CommandText = "select * from ecart_caisse where idecart_caisse = @id;";
                var lecteur = commande.ExecuteReader();

                Comptabilite.Client.EcartCaisse ecart = null;
                if (lecteur.Read())
                    ecart = new Comptabilite.Client.EcartCaisse(lecteur.GetInt32(0), lecteur.GetInt32(1), lecteur.GetInt32(2), lecteur.GetInt32(3),
                        lecteur.GetDateTime(4), Convert.ToBoolean(lecteur.GetInt16(5)), Convert.ToBoolean(lecteur.GetInt16(6)), lecteur.GetInt32(7));

                lecteur.Dispose();
                commande.Parameters.Clear();
                return ecart;
            }
        }
        public partial class RapportComptabilite
        {
            public RapportComptabilite() { }
            /// <summary>
            /// Gathers the expenses of one transaction dated up to and including the given day into
            /// one 11-column result. Each UNION ALL branch sets Type as a literal: purchase and
            /// inventory costs tied to supplier invoice lines, other costs (negated, Type 1) and
            /// invoiced expenses (Type 0), expenses from journal entries (Type 2), installation
            /// costs (Type 0), paid installer work summed per end date (Type 3), and optionally
            /// expense lines of the transaction itself (Type 4).
            /// </summary>
            public List<TravauxEnCours.Depense> GetDepensesPourTravauxEnCours(MySqlCommand commande, int idTransac, DateTime date, bool versionSpecialJALRINEX)
            {
                commande.Parameters.Add("@idTransac", DbType.Int32).Value = idTransac;
                commande.Parameters.Add("@date", DbType.Date).Value = date.Date;
                // In the first branch, one order line can join several receiving locations and
                // invoice details; grouping by line and cost collapses them. The subtotal uses
                // total_modifie when set, otherwise quantity times cost cast to two decimals. Only
                // this branch fills idlignecommande; every other branch selects 0 there.
                commande.CommandText = "select f.IdFacture, x.idlignecommande, 0 idEcriture, 0 Type, p.descriptionfr Produit, f.numero Numero, f.Date Date, fourn.nom Nom, x.CoutReelEngager, ifnull(dtl.total_modifie, cast(rloc.quantite * dtl.cout as decimal(10,2))) soustotal, ifnull(f.transport,0) transport " +
                "from (select idfacture IdFacture, idlignecommande, CoutReelEngager from tec_cout_reel_engager_achat_marchandise where idtransactions = @idTransac and date <= @date " +
                "union all " +
                "select idfacture IdFacture, idlignecommande, CoutReelEngager from tec_cout_reel_engager_inventaire where idtransactions = @idTransac and date <= @date) x " +
                "join reception as r on r.idligne = x.idlignecommande " +
                "join reception_loc as rloc on rloc.idreception = r.idreception " +
                "join fournisseur_s_facture_detail as dtl on dtl.idreception_loc = rloc.idreception_loc " +
                "join fournisseur_s_facture as f on f.idfacture = dtl.idfacture " +
                "join fournisseur_s as fourn on fourn.idfournisseur = f.idfournisseur " +
                "join detail_commande as dtlC on dtlC.idlignecommande = r.idligne " +
                "join produit as p on p.id = dtlC.idproduit " +
                "group by x.idlignecommande, x.coutreelengager " +
                "union all " +
                "select f.idfacture, 0, 0, y.Type, '' Produit, f.numero Numero, f.date Date, fourn.nom Nom, y.CoutReelEngager, f.sous_total, ifnull(f.transport,0) from (select idfacture IdFacture, coutreelengagerrequisition * -1 CoutReelEngager, 1 Type from tec_cout_reel_engager_autres where idtransactions= @idTransac and date <= @date " +
                "union all " +
                "select idfacture IdFacture, CoutReelEngager, 0 Type from tec_cout_reel_engager_depenses where idtransactions = @idTransac and idfacture > 0 and date <= @date) y " +
                "join fournisseur_s_facture as f on f.idfacture = y.Idfacture " +
                "join fournisseur_s as fourn on fourn.idfournisseur = f.idfournisseur " +
                "union all " +
                "select 0, 0, d.idecriture, 2 Type, '' Produit, e.numero, d.date Date, e.description Nom, d.coutreelengager, 0, 0 from tec_cout_reel_engager_depenses as d " +
                "join ecriture_comptable as e on e.idecriture_comptable = d.idecriture where d.idtransactions = @idTransac and d.idecriture > 0 and d.date <= @date " + //Recherche les écritures comptables comme dépense
                "union all " +
                "select ins.idfacture IdFacture, 0, 0, 0 Type, ifnull(insD.description, dtl.description) Produit, f.numero Numero, f.date Date, fourn.nom Nom, CoutReelEngager, f.sous_total, ifnull(f.transport,0) " + //Recherche les frais finaux d'installation
                "from tec_cout_reel_engager_installation as ins " +
                "join transactions_detail as dtl on dtl.idtransactions_detail = ins.idtransaction_detail join fournisseur_s_facture as f on f.idfacture = ins.idfacture " +
                "join fournisseur_s as fourn on fourn.idfournisseur = f.idfournisseur left join transactions_installation_detaille as insD on insD.idtransactions_installation_detaille = ins.idinstallation_detaille " +
                "where idtransactions = @idTransac and ins.date <= @date " +
                "union all " +
                "select 0, 0, 0, 3 Type, concat('Travaux se terminant le ', c.fin_travaux) Produit, '' Numero, c.fin_travaux Date, '' Nom, sum(cast(co.quantite * co.cout as decimal(10, 2))), 0, 0 " + //Rechercher et mattre les sous total par jour de travaux pour les poseurs
                "FROM commande_poseur_detail as co " +
                "join commande_poseur as c on c.idcommande_poseur = co.idcommande_poseur and c.idtransaction = @idTransac and c.fin_travaux <= @date " +
                "where co.payer = 1 group by c.fin_travaux ";

                // Adds Type 4 rows from the transaction's own detail lines that have a product and
                // are flagged as expenses. This branch has no date filter, so @date does not limit
                // it.
                if (versionSpecialJALRINEX)//Version special de travaux en cours.
                {
                    commande.CommandText += "union all " +
                        "select 0, 0, 0, 4 Type, dtl.description Produit, '' Numero, t.date_transaction Date, '' Nom, cast(dtl.qte_vendue * dtl.cout as decimal(10, 2)), 0, 0 from transactions as t join transactions_detail as dtl on dtl.idtransaction = t.idtransactions and dtl.idproduit > 0 and dtl.est_une_depense = 1 where t.idtransactions = @idTransac ";
                }

                // ORDER BY applies to the whole union and uses the aliases of the first select, so
                // it must be appended after the optional branch.
                commande.CommandText += "order by Nom, Produit, Date;";
                // The timeout is in seconds and stays set on the shared command after this method
                // returns.
                commande.CommandTimeout = 120;

                var lecteur = commande.ExecuteReader();
                var liste = new List<TravauxEnCours.Depense>();

                while (lecteur.Read())
                {
                    // Columns are read by position, so every branch must keep the same column
                    // order. Produit and Description pass through
                    // Methodes.ToLowerFirstLetterCapitalize.
                    var depense = new TravauxEnCours.Depense(lecteur.GetInt32(0), lecteur.GetInt32(1), lecteur.GetInt32(2)) { TypeDepense = (TravauxEnCours.Depense.Type)lecteur.GetInt16(3), Produit = Methodes.ToLowerFirstLetterCapitalize(lecteur.GetString(4)), Numero = lecteur.GetString(5), Date = lecteur.GetDateTime(6), Description = Methodes.ToLowerFirstLetterCapitalize(lecteur.GetString(7)), CoutReelEngager = lecteur.GetDecimal(8), DepenseTotal = lecteur.GetDecimal(9), Transport = lecteur.GetDecimal(10) };
                    liste.Add(depense);
                }

                lecteur.Dispose();
                commande.Parameters.Clear();

                //Regroupe les dépenses qui se retrouvent plusieurs fois pour le même id commande dans le record associé... 
                foreach (var d in liste.GroupBy(d => d.IdLigneCommande))
                {
                    // Key 0 collects every row not coming from the purchase and inventory branch,
                    // since those branches select 0 as the line id, so they are left untouched.
                    if (d.Key == 0)
                        continue;

                    foreach (var dtl in d.ToList().GroupBy(x => x.CoutReelEngager))
                    {
                        var liste2 = dtl.ToList();
                        if (liste2.Count <= 1)
                            continue;

                        // Starting at 1 keeps the first row's cost, so the cost is counted once
                        // when summed, yet every row stays in the list for display.
                        for (int i = 1; i < liste2.Count; i++)
                        {
                            ((TravauxEnCours.Depense)liste2[i]).CoutReelEngager = null;
                        }

                    }
                }
                // The list keeps SQL order and all rows, including those whose committed cost was
                // set to null above.
                return liste;
            }
        }
    }

}
