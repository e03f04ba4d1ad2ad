/*
 * Archive keeps a snapshot of an accounting entry header with its receivable, payable, period and
 * branch ids. Its nested Detail holds one line of that archive. Each Detail keeps ids beside their
 * display text (receivable, currency, client, account number and name), so a line can be shown
 * without further lookups. Apart from IdArchive and Numero on Archive, every property is get-only
 * and set once by its constructor.
 */
using System;
using Interfaces.Entites;
using static Interfaces.Comptabilite.Client;

namespace Interfaces.Comptabilite
{
    public partial class EcritureComptable
    {
        /// <summary>
        /// Nested inside EcritureComptable; within Archive the bare name Detail means
        /// Archive.Detail, not EcritureComptable.Detail, so code here must qualify the outer one.
        /// </summary>
        public class Archive
        {
            public int IdArchive { get; set; }
            public int? IdEcriture { get; }
            public int IdRecevable { get; }
            public int IdPayable { get; }
            public int? IdPeriode { get; }
            /// <summary>
            /// IdArchive and Numero are the only settable Archive properties, so they alone can
            /// change after construction.
            /// </summary>
            public int Numero { get; set; }
            public DateTime Date { get; }
            public string Description { get; }
            public int? IdSuccursale { get; }
            public int? NumeroEcritureComptable { get; }

            public Archive(int idArch, int? idEcri, int idRec, int idPay, int? idPer, int num, DateTime date,
                string descrip, int? idSucc)
            {
                IdArchive = idArch;
                IdEcriture = idEcri;
                IdRecevable = idRec;
                IdPayable = idPay;
                IdPeriode = idPer;
                Numero = num;
                Date = date;
                Description = descrip;
                IdSuccursale = idSucc;
            }


            public class Detail
            {
                public int IdDetail { get; }
                public int IdArchive { get; }
                public int IdInscription { get; }
                public int? IdFacture { get; }
                public int IdRecevable { get; }
                /// <summary>
                /// Recevable, Devise and Client are string properties sharing names with classes in
                /// this namespace; inside Detail those names resolve to the properties, so the
                /// classes need full qualification.
                /// </summary>
                public string Recevable { get; }
                public int IdDevise { get; }
                public string Devise { get; }
                public string Numero { get; }
                public DateTime Date { get; }
                public int IdClient { get; }
                public string Client { get; }
                public int IdCompteGL { get; }
                public string NoCompte { get; }
                public string Compte { get; }
                public decimal Montant { get; }
                /// <summary>
                /// Montant cannot be null while MontantDeviseEtrangere can, so code summing foreign
                /// amounts over lines must handle null.
                /// </summary>
                public decimal? MontantDeviseEtrangere { get; }
                public int Ordre { get; }
                public TransfertClient.InscriptionGL.Module ModuleClient { get; }
                /// <summary>
                /// Resolves to the TypeInscription enum declared in EcritureComptable, because
                /// lookup in enclosing classes comes before namespace imports.
                /// </summary>
                public TypeInscription TypeInscription { get; }
                public int? IdReglement { get; }


                public Detail(int idDtl, int idArchive, int idIns, int? idFact, int idRec, string rec, int idDev, string dev,
                     string num, DateTime date, int idClient, string client, int idCompteGL, string noCompte, string compte,
                     decimal mtn, decimal? mtnDeviseEtrangere, int ordre, TransfertClient.InscriptionGL.Module module,
                     TypeInscription type, int? idReg)
                {
                    IdDetail = idDtl;
                    IdArchive = idArchive;
                    IdInscription = idIns;
                    IdFacture = idFact;
                    IdRecevable = idRec;
                    Recevable = rec;
                    IdDevise = idDev;
                    Devise = dev;
                    Numero = num;
                    Date = date;
                    IdClient = idClient;
                    Client = client;
                    IdCompteGL = idCompteGL;
                    NoCompte = noCompte;
                    Compte = compte;
                    Montant = mtn;
                    MontantDeviseEtrangere = mtnDeviseEtrangere;
                    Ordre = ordre;
                    ModuleClient = module;
                    TypeInscription = type;
                    IdReglement = idReg;
                }
            }
        }
    }
}
