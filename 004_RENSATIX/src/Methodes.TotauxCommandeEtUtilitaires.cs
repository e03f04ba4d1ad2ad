/*
 * Computes supplier-order totals and holds a few shared helpers. The three CalculerTotauxCommande
 * variants make the same pass over each order line. They skip deleted lines and pick quantity,
 * cost and freight from the exchange rate, the selected currency and the line's conversion type.
 * They round each line product to two decimals and add it to SousTotal and Provision. Only when
 * the order has no exchange rate do they apply the first and second taxes of a tax group to
 * SousTotal plus FraisFixe. The first overload reads through the application singleton, the second
 * through a caller's MySqlCommand, and the third takes lines and tax group from the caller; the
 * other helpers clone objects, save an invoice note, return fixed colors and a paper tray, and
 * refresh an activity from its notes.
 */
using System;
using System.Collections.Generic;

namespace RENSATIX
{
    public static partial class Methodes
    {
        /// <summary>
        /// Loads the order's lines and tax group through the singleton database and returns the
        /// filled totals struct. When deviseSelectionner is omitted, foreign currency is assumed,
        /// which affects both the exchange and the square-metre branches below.
        /// </summary>
        public static RENSATIX.Entites.CommandeFournisseur.stTotaux CalculerTotauxCommande(RENSATIX.Entites.CommandeFournisseur commande, bool pourImpression, frmBonDeCommande.DeviseSelectionner deviseSelectionner = frmBonDeCommande.DeviseSelectionner.deviseEtrangere)
        {
            RENSATIX.Entites.CommandeFournisseur.stTotaux totaux = new RENSATIX.Entites.CommandeFournisseur.stTotaux();

            List<RENSATIX.Entites.DetailCommande> lst;
            // pourImpression true reads the lines through GetDtlCommPourImpression; otherwise the
            // plain detail list for the order id is used.
            if (!pourImpression)
                lst = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCommande.GetLstDetailParCommande(commande.Id);
            else
                lst = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetCommande.GetDtlCommPourImpression(commande.Id);

            foreach (var dtl in lst)
            {
                // Lines of type supprime add nothing to any total.
                if (dtl.TypeDeLigne == RENSATIX.Entites.DetailCommande.TypeLigne.supprime)
                    continue;

                // Starting values are the ordered quantity, the local cost and the freight; the
                // branches below may replace each of them.
                decimal qte = dtl.qteCommande;
                decimal cout = Convert.ToDecimal(dtl.cout);
                decimal frais = Convert.ToDecimal(dtl.fraisTransport);

                // A positive exchange rate with foreign currency selected swaps the cost for the
                // line's foreign cost (0 when absent) and multiplies freight by the rate, rounded
                // to cents. For example, freight 4.00 at rate 1.35 gives 5.40. A null, zero or
                // negative rate leaves both values in local terms.
                if (commande.ExchangeRate != null && commande.ExchangeRate.Value > 0)
                {
                    if (deviseSelectionner == frmBonDeCommande.DeviseSelectionner.deviseEtrangere)
                    {
                        cout = dtl.CoutDeviseEtrangere.HasValue ? dtl.CoutDeviseEtrangere.Value : 0;
                        frais = Math.Round(frais * commande.ExchangeRate.Value, 2, MidpointRounding.AwayFromZero);
                    }
                }

                // Square-metre lines switch to QuantiteMC only in foreign currency. In local
                // currency they match neither branch and keep qteCommande. Freight is scaled by
                // 10.764 and rounded, so 2.00 becomes 21.53.
                if (dtl.ConversionMetreCarre == RENSATIX.Entites.Produit.TypeConversion.metrecarre && deviseSelectionner == frmBonDeCommande.DeviseSelectionner.deviseEtrangere) // Si en pied carré 
                {
                    qte = dtl.QuantiteMC.HasValue ? dtl.QuantiteMC.Value : 0;
                    frais = Math.Round(frais * 10.764m, 2, MidpointRounding.AwayFromZero);
                }           
                else if (dtl.ConversionMetreCarre == RENSATIX.Entites.Produit.TypeConversion.pmp)
                {
                    // pmp lines use QuantiteMC whatever the currency. Freight and cost then each
                    // go through ConvertirPrix, from the product's unit type to pmp. A value is
                    // replaced only when the call reports a conversion; otherwise the price from
                    // the steps above stays.
                    qte = dtl.QuantiteMC.HasValue ? dtl.QuantiteMC.Value : 0;
                    RENSATIX.Entites.Produit prod = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParId(dtl.idProduit);

                    // When the product is not found, the quantity is still QuantiteMC but both
                    // prices stay unconverted. The product's uniteMesure must be present in the
                    // cached LstMesures for the unit type to be read.
                    if (prod != null)
                    {
                        (bool convertion, decimal prix) = ConvertirPrix(prod, frais, RENSATIX.Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == prod.uniteMesure).TypeMesure, RENSATIX.Entites.Mesure.TypeUniteMesure.pmp);
                        if (convertion)
                            frais = prix;

                        (bool convertion2, decimal prix2) = ConvertirPrix(prod, cout, RENSATIX.Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == prod.uniteMesure).TypeMesure, RENSATIX.Entites.Mesure.TypeUniteMesure.pmp);
                        if (convertion2)
                            cout = prix2;
                    }
                }

                // Each line is rounded to cents before it is added, so the totals are sums of
                // rounded lines. For example, qte 3 × cost 1.335 gives 4.005, which rounds away
                // from zero to 4.01.
                totaux.SousTotal += Math.Round(qte * Convert.ToDecimal(cout), 2, MidpointRounding.AwayFromZero);
                totaux.Provision +=  Math.Round(qte * Convert.ToDecimal(frais), 2, MidpointRounding.AwayFromZero);
            }

            // Taxes are computed only when the exchange rate is null or exactly 0. A negative rate
            // skips both the currency conversion above and the taxes, so Taxe1 and Taxe2 keep
            // their default.
            if (commande.ExchangeRate == null || commande.ExchangeRate.Value == 0) //Pas orangiser avec conversion de mto ext
            {
                // The tax group lookup falls back in order: first the order's own group when
                // IdGrTaxes is positive, then the supplier's IdTaxeGroupe, then the default group
                // of the supplier's payable record.
                RENSATIX.Comptabilite.Taxe.Groupe gr = null;

                if (commande.IdGrTaxes > 0)
                    gr = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(commande.IdGrTaxes);

                if (gr == null)
                {
                    RENSATIX.Comptabilite.Fournisseur frs = null;

                    if (!string.IsNullOrWhiteSpace(commande.Fournisseur))
                        frs = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(commande.Fournisseur);

                    if (frs != null && frs.IdTaxeGroupe.HasValue)
                        gr = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(frs.IdTaxeGroupe.Value);

                    // This step is reached when the supplier has no group id, or when its group id
                    // finds no group.
                    if (frs != null && gr == null)
                    {
                        RENSATIX.Comptabilite.Payable pay = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetPayable.GetPayableParId(frs.IdPayable);
                        gr = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetTaxe.GetGroupeParId(pay.IdGroupeTaxeDefaut);
                    }
                }

                if (gr != null)
                {
                    // Only Ordre 1 and 2 are used, and both apply to SousTotal plus FraisFixe, not
                    // compounded and without Provision. For example, 100.00 + 10.00 at a rate of
                    // 0.05 gives 5.50. Taxes with any other Ordre are ignored, and a later tax
                    // with the same Ordre overwrites the earlier one.
                    foreach (var taxe in gr.LstTaxes)
                    {
                        if (taxe.Ordre == 1)
                            totaux.Taxe1 = Math.Round((totaux.SousTotal + Convert.ToDecimal(commande.FraisFixe)) * taxe.Taux, 2, MidpointRounding.AwayFromZero);
                        else if (taxe.Ordre == 2)
                            totaux.Taxe2 = Math.Round((totaux.SousTotal + Convert.ToDecimal(commande.FraisFixe)) * taxe.Taux, 2, MidpointRounding.AwayFromZero);
                    }
                }
            }

            return totaux;
        }

        /// <summary>
        /// Same computation as the overload above, except that every read goes through a
        /// GetDatabase2 on the caller's MySqlCommand instead of the singleton. This includes the
        /// units of measure, so all reads share the caller's command. Here the print query comes
        /// from GetCommandeFournisseur.
        /// </summary>
        public static RENSATIX.Entites.CommandeFournisseur.stTotaux CalculerTotauxCommande(MySqlConnector.MySqlCommand sqlcommand, RENSATIX.Entites.CommandeFournisseur commande, bool pourImpression, frmBonDeCommande.DeviseSelectionner deviseSelectionner = frmBonDeCommande.DeviseSelectionner.deviseEtrangere)
        {
            RENSATIX.Entites.GetDatabase2 GetDatabase = new RENSATIX.Entites.GetDatabase2();
            RENSATIX.Entites.CommandeFournisseur.stTotaux totaux = new RENSATIX.Entites.CommandeFournisseur.stTotaux();

            List<RENSATIX.Entites.DetailCommande> lst;
            if (!pourImpression)
                lst = GetDatabase.GetCommande.GetLstDetailParCommande(sqlcommand, commande.Id);
            else
                lst = GetDatabase.GetCommandeFournisseur.GetDtlCommPourImpression(sqlcommand, commande.Id);

            foreach (var dtl in lst)
            {
                if (dtl.TypeDeLigne == RENSATIX.Entites.DetailCommande.TypeLigne.supprime)
                    continue;

                decimal qte = dtl.qteCommande;
                decimal cout = Convert.ToDecimal(dtl.cout);
                decimal frais = Convert.ToDecimal(dtl.fraisTransport);

                if (commande.ExchangeRate != null && commande.ExchangeRate.Value > 0)
                {
                    if (deviseSelectionner == frmBonDeCommande.DeviseSelectionner.deviseEtrangere)
                    {
                        cout = dtl.CoutDeviseEtrangere.HasValue ? dtl.CoutDeviseEtrangere.Value : 0;
                        frais = Math.Round(frais * commande.ExchangeRate.Value, 2, MidpointRounding.AwayFromZero);
                    }
                }

                if (dtl.ConversionMetreCarre == RENSATIX.Entites.Produit.TypeConversion.metrecarre && deviseSelectionner == frmBonDeCommande.DeviseSelectionner.deviseEtrangere) // Si en pied carré 
                {
                    qte = dtl.QuantiteMC.HasValue ? dtl.QuantiteMC.Value : 0;
                    frais = Math.Round(frais * 10.764m, 2, MidpointRounding.AwayFromZero);
                }
                else if (dtl.ConversionMetreCarre == RENSATIX.Entites.Produit.TypeConversion.pmp)
                {
                    qte = dtl.QuantiteMC.HasValue ? dtl.QuantiteMC.Value : 0;
                    // The unit type comes from GetMesureParId on the command rather than from the
                    // cached LstMesures.
                    RENSATIX.Entites.Produit prod = GetDatabase.GetProduit.GetProduitParId(sqlcommand, dtl.idProduit);

                    if (prod != null)
                    {                   
                        (bool convertion, decimal prix) = ConvertirPrix(prod, frais, GetDatabase.GetUniteVente.GetMesureParId(sqlcommand, prod.uniteMesure).TypeMesure, RENSATIX.Entites.Mesure.TypeUniteMesure.pmp);
                        if (convertion)
                            frais = prix;

                        (bool convertion2, decimal prix2) = ConvertirPrix(prod, cout, GetDatabase.GetUniteVente.GetMesureParId(sqlcommand, prod.uniteMesure).TypeMesure, RENSATIX.Entites.Mesure.TypeUniteMesure.pmp);
                        if (convertion2)
                            cout = prix2;
                    }
                }

                totaux.SousTotal += Math.Round(qte * Convert.ToDecimal(cout), 2, MidpointRounding.AwayFromZero);
                totaux.Provision += Math.Round(qte * Convert.ToDecimal(frais), 2, MidpointRounding.AwayFromZero);
            }

            if (commande.ExchangeRate == null || commande.ExchangeRate.Value == 0) //Pas orangiser avec conversion de mto ext
            {
                RENSATIX.Comptabilite.Taxe.Groupe gr = null;

                if (commande.IdGrTaxes > 0)
                    gr = GetDatabase.GetTaxe.GetGroupeParId(sqlcommand, commande.IdGrTaxes);

                if (gr == null)
                {
                    RENSATIX.Comptabilite.Fournisseur frs = null;

                    if (!string.IsNullOrWhiteSpace(commande.Fournisseur))
                        frs = GetDatabase.GetFournisseur.GetFournisseurParNumero(sqlcommand, commande.Fournisseur);

                    if (frs != null && frs.IdTaxeGroupe.HasValue)
                        gr = GetDatabase.GetTaxe.GetGroupeParId(sqlcommand, frs.IdTaxeGroupe.Value);

                    if (frs != null && gr == null)
                    {
                        RENSATIX.Comptabilite.Payable pay = GetDatabase.GetPayable.GetPayableParId(sqlcommand, frs.IdPayable);
                        gr = GetDatabase.GetTaxe.GetGroupeParId(sqlcommand, pay.IdGroupeTaxeDefaut);
                    }
                }

                if (gr != null)
                {
                    // This is called on the group before its LstTaxes is enumerated; the singleton
                    // overload makes no such call.
                    gr.GetLstTaxeMobile2(sqlcommand);

                    foreach (var taxe in gr.LstTaxes)
                    {
                        if (taxe.Ordre == 1)
                            totaux.Taxe1 = Math.Round((totaux.SousTotal + Convert.ToDecimal(commande.FraisFixe)) * taxe.Taux, 2, MidpointRounding.AwayFromZero);
                        else if (taxe.Ordre == 2)
                            totaux.Taxe2 = Math.Round((totaux.SousTotal + Convert.ToDecimal(commande.FraisFixe)) * taxe.Taux, 2, MidpointRounding.AwayFromZero);
                    }
                }
            }

            return totaux;
        }

        /// <summary>
        /// The caller supplies both the lines and the tax group, so no database read happens here;
        /// only the cached LstMesures is consulted. gr is used as given with no fallback lookup,
        /// and a null gr means no taxes.
        /// </summary>
        public static RENSATIX.Entites.CommandeFournisseur.stTotaux CalculerTotauxCommande2(RENSATIX.Entites.CommandeFournisseur commande, List<RENSATIX.Entites.DetailCommande> lst, RENSATIX.Comptabilite.Taxe.Groupe gr, frmBonDeCommande.DeviseSelectionner deviseSelectionner = frmBonDeCommande.DeviseSelectionner.deviseEtrangere)
        {
            RENSATIX.Entites.CommandeFournisseur.stTotaux totaux = new RENSATIX.Entites.CommandeFournisseur.stTotaux();

            foreach (var dtl in lst)
            {
                if (dtl.TypeDeLigne == RENSATIX.Entites.DetailCommande.TypeLigne.supprime)
                    continue;

                decimal qte = dtl.qteCommande;
                decimal cout = Convert.ToDecimal(dtl.cout);
                decimal frais = Convert.ToDecimal(dtl.fraisTransport);

                if (commande.ExchangeRate != null && commande.ExchangeRate.Value > 0)
                {
                    if (deviseSelectionner == frmBonDeCommande.DeviseSelectionner.deviseEtrangere)
                    {
                        cout = dtl.CoutDeviseEtrangere.HasValue ? dtl.CoutDeviseEtrangere.Value : 0;
                        frais = Math.Round(frais * commande.ExchangeRate.Value, 2, MidpointRounding.AwayFromZero);
                    }
                }

                if (dtl.ConversionMetreCarre == RENSATIX.Entites.Produit.TypeConversion.metrecarre && deviseSelectionner == frmBonDeCommande.DeviseSelectionner.deviseEtrangere) // Si en pied carré 
                {
                    qte = dtl.QuantiteMC.HasValue ? dtl.QuantiteMC.Value : 0;
                    frais = Math.Round(frais * 10.764m, 2, MidpointRounding.AwayFromZero);
                }
                else if (dtl.ConversionMetreCarre == RENSATIX.Entites.Produit.TypeConversion.pmp)
                {
                    // The unit type comes from the line's idUMesure instead of a product.
                    // ConvertirPrix receives a null product plus the line's Epaisseur, Largeur and
                    // Couvrance, so the conversion depends only on values stored on the line.
                    qte = dtl.QuantiteMC.HasValue ? dtl.QuantiteMC.Value : 0;

                    (bool convertion, decimal prix) = ConvertirPrix(null, frais, RENSATIX.Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == dtl.idUMesure).TypeMesure, RENSATIX.Entites.Mesure.TypeUniteMesure.pmp, 2, dtl.Epaisseur, dtl.Largeur, dtl.Couvrance);
                    if (convertion)
                        frais = prix;

                    (bool convertion2, decimal prix2) = ConvertirPrix(null, cout, RENSATIX.Entites.Singleton.GetInstance.LstMesures.Find(m => m.Id == dtl.idUMesure).TypeMesure, RENSATIX.Entites.Mesure.TypeUniteMesure.pmp, 2, dtl.Epaisseur, dtl.Largeur, dtl.Couvrance);
                    if (convertion2)
                        cout = prix2;
                }

                totaux.SousTotal += Math.Round(qte * cout, 2, MidpointRounding.AwayFromZero);
                totaux.Provision += Math.Round(qte * frais, 2, MidpointRounding.AwayFromZero);
            }

            // The same rule as in the other overloads applies: taxes are computed only when there
            // is no exchange rate.
            if (commande.ExchangeRate == null || commande.ExchangeRate.Value == 0) //Pas orangiser avec conversion de mto ext
            {
                if (gr != null)
                {
                    foreach (var taxe in gr.LstTaxes)
                    {
                        if (taxe.Ordre == 1)
                            totaux.Taxe1 = Math.Round((totaux.SousTotal + Convert.ToDecimal(commande.FraisFixe)) * taxe.Taux, 2, MidpointRounding.AwayFromZero);
                        else if (taxe.Ordre == 2)
                            totaux.Taxe2 = Math.Round((totaux.SousTotal + Convert.ToDecimal(commande.FraisFixe)) * taxe.Taux, 2, MidpointRounding.AwayFromZero);
                    }
                }
            }

            return totaux;
        }

        /// <summary>
        /// Copies an object graph by serializing it into memory and reading it back, so the result
        /// is a new graph built from the stream. Every type in the graph must be marked
        /// serializable, otherwise Serialize throws. The caller must cast the returned object.
        /// </summary>
        public static object DeepClone(object obj)
        {
            object objResult = null;
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                bf.Serialize(ms, obj);

                // Rewinds the stream so Deserialize reads from the start of what was just written.
                ms.Position = 0;
                objResult = bf.Deserialize(ms);
            }

            return objResult;
        }

        /// <summary>
        /// Builds an invoice-type note tied to idTransaction and saves it through
        /// Note_PJ.EnregistrerNote; the note's date is the current time.
        /// </summary>
        public static void EnregistrerNoteTransaction(int idNote, int idTransaction, string titre, string note)
        {
            // A blank or whitespace title is replaced with today's date in the current culture's
            // short format.
            if (String.IsNullOrWhiteSpace(titre))
                titre = DateTime.Now.ToShortDateString();

            RENSATIX.Entites.Note_PJ npj = null;

            npj = new RENSATIX.Entites.Note_PJ();
            npj.dateNote = DateTime.Now;
            npj.idNote = idNote;
            npj.idNotePJ = idTransaction;
            npj.titre = titre;
            npj.note = note;
            // The note has no attachment, so path is an empty string.
            npj.path = string.Empty;
            npj.typeNote = Convert.ToInt32(RENSATIX.Entites.Note_PJ.TypeNote.Facture);

            RENSATIX.Entites.Note_PJ.EnregistrerNote(npj);
        }

        /// <summary>
        /// Returns a fixed, fully opaque color; FromArgb with three components sets alpha to 255.
        /// </summary>
        public static System.Drawing.Color GetCouleurRensatix()
        {
            return System.Drawing.Color.FromArgb(22, 165, 220);
        }

        /// <summary>
        /// Returns a second fixed, fully opaque color built the same way.
        /// </summary>
        public static System.Drawing.Color GetCouleurRensatix2()
        {
            return System.Drawing.Color.FromArgb(66, 119, 171);
        }

        /// <summary>
        /// Looks up a paper tray on the named printer by exact, case-sensitive SourceName and
        /// returns the first match. When nothing matches, it returns a newly constructed
        /// PaperSource.
        /// </summary>
        public static System.Drawing.Printing.PaperSource GetPaperSource(string printerName, string sourceName)
        {
            System.Drawing.Printing.PrinterSettings settings = new System.Drawing.Printing.PrinterSettings();
            settings.PrinterName = printerName;
            foreach (System.Drawing.Printing.PaperSource source in settings.PaperSources)
            {
                if (source.SourceName == sourceName)
                {
                    return source;
                }
            }
            return new System.Drawing.Printing.PaperSource(); //default value; 
        }

        /// <summary>
        /// Refreshes an activity from its notes and saves it, passing the optional database and
        /// address through. When a next note exists, it drives status, due date, body, id and
        /// category. Without one, the activity is marked complete with no due date and takes its
        /// details from the last note.
        /// </summary>
        public static void updateActivite(RENSATIX.Comptabilite.Client.Activite activite, string database = null, string address = null)
        {
            RENSATIX.Entites.GetDatabase GetDatabase = new RENSATIX.Entites.GetDatabase();

            // A null activity returns before any read or save.
            if (activite == null)
                return;

            RENSATIX.Comptabilite.Client.Note note = GetDatabase.GetClient.GetProchaineNoteParIdActivite(activite.IdActivite, database, address, true);
            if (note != null)
            {
                activite.Statut = note.StatutNote;
                activite.DateDu = note.DateNote;
                activite.Details_note = note.Corps;
                activite.IdNote = note.IdNote;
                activite.Categorie = note.CategoryNote;
                // Only general activities get their user reassigned: the note's destination user
                // when positive, otherwise its author. For example, destination 0 and author 7
                // gives 7.
                if (activite.TypeAct == RENSATIX.Comptabilite.Client.Activite.TypeActivite.activiteGenerales)
                {
                    activite.IdUsager = note.IdUsagerDestination > 0 ? note.IdUsagerDestination : note.IdUsager;
                }
            }
            else
            {
                activite.Statut = RENSATIX.Comptabilite.Client.Activite.Status.complete;
                activite.DateDu = null;
                RENSATIX.Comptabilite.Client.Note lastnote = GetDatabase.GetClient.GetLastNoteParIdActivite(activite.IdActivite, database, address, true);
                // When there is no note at all, the method returns before DateModification and
                // Update. The complete status and cleared date set above then stay only on the
                // in-memory object.
                if (lastnote == null)
                    return;
                activite.Details_note = lastnote.Corps;
                activite.IdNote = lastnote.IdNote;
                activite.Categorie = lastnote.CategoryNote;
                if (activite.TypeAct == RENSATIX.Comptabilite.Client.Activite.TypeActivite.activiteGenerales)
                {
                    activite.IdUsager = lastnote.IdUsagerDestination > 0 ? lastnote.IdUsagerDestination : lastnote.IdUsager;
                }
            }

            // DateModification is stamped after the note fields are copied, so the saved record
            // carries the refresh time.
            activite.DateModification = DateTime.Now;
            activite.Update(database, address, true);
        }

        /// <summary>
        /// Performs the same refresh as updateActivite, but the note reads and the save through
        /// Update2 all use the caller's MySqlCommand.
        /// </summary>
        public static void updateActivite2(MySqlConnector.MySqlCommand commande, RENSATIX.Comptabilite.Client.Activite activite)
        {
            RENSATIX.Entites.GetDatabase2 GetDatabase = new RENSATIX.Entites.GetDatabase2();

            if (activite == null)
                return;

            RENSATIX.Comptabilite.Client.Note note = GetDatabase.GetClient.GetProchaineNoteParIdActivite(commande, activite.IdActivite);
            if (note != null)
            {
                activite.Statut = note.StatutNote;
                activite.DateDu = note.DateNote;
                activite.Details_note = note.Corps;
                activite.IdNote = note.IdNote;
                activite.Categorie = note.CategoryNote;
                if (activite.TypeAct == RENSATIX.Comptabilite.Client.Activite.TypeActivite.activiteGenerales)
                {
                    activite.IdUsager = note.IdUsagerDestination > 0 ? note.IdUsagerDestination : note.IdUsager;
                }
            }
            else
            {
                activite.Statut = RENSATIX.Comptabilite.Client.Activite.Status.complete;
                activite.DateDu = null;
                RENSATIX.Comptabilite.Client.Note lastnote = GetDatabase.GetClient.GetLastNoteParIdActivite(commande, activite.IdActivite);
                // The same early return applies here: nothing is saved when the activity has no
                // note at all.
                if (lastnote == null)
                    return;
                activite.Details_note = lastnote.Corps;
                activite.IdNote = lastnote.IdNote;
                activite.Categorie = lastnote.CategoryNote;
                if (activite.TypeAct == RENSATIX.Comptabilite.Client.Activite.TypeActivite.activiteGenerales)
                {
                    activite.IdUsager = lastnote.IdUsagerDestination > 0 ? lastnote.IdUsagerDestination : lastnote.IdUsager;
                }
            }

            activite.DateModification = DateTime.Now;
            activite.Update2(commande);
        }
    }
}
