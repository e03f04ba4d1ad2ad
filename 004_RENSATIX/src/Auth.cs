/*
 * Holds the session's user, counter user, branch id and language as static state, and offers
 * static lookups against the accounting data reached through Data.acombax. Each lookup builds a
 * QueryParameters with a where predicate and any includes, reads the matching entities and keeps
 * the first. Because of this, an unmatched number or id raises LINQ's InvalidOperationException
 * rather than returning null. The country list is the only lookup that returns a whole collection.
 */
using WELMEVEX;
using WELMEVEX.Acomba.PocoContext;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
using System.Windows.Forms;

namespace RENSATIX
{
    public class Auth
    {
        /// <summary>
        /// Current user; Connexion and ConnexionMySQL write its NomUsager into deadlock.log and
        /// write an empty name when it is null.
        /// </summary>
        public static Entites.Usager Usager;
        public static Entites.Usager UsagerComptoir;
        public static int IdSuccursale;

        public static int langue
        {
            get;
            set;
        }

        #region Cherche Compte Par Numero

        /// <summary>
        /// Runs the same query as GetAccountParNum: an exact match on the account number.
        /// </summary>
        public static Account  GetAPCompteAchatParNum(string num)
        {
            QueryParameters<Account> param = new QueryParameters<Account>();
            param.AddWhere(x => x.Number == num);
            // First throws when no account carries this number, so callers must pass an existing
            // one.
            global::WELMEVEX.Acomba.PocoContext.Account apCptA = Data.acombax.Read<global::WELMEVEX.Acomba.PocoContext.Account>(param).First();
            return apCptA;
        }

        public static global::WELMEVEX.Acomba.PocoContext.Account GetAccountParNum(string num)
        {
            QueryParameters<global::WELMEVEX.Acomba.PocoContext.Account> param = new QueryParameters<global::WELMEVEX.Acomba.PocoContext.Account>();
            param.AddWhere(x => x.Number == num);
            global::WELMEVEX.Acomba.PocoContext.Account cptF = Data.acombax.Read<global::WELMEVEX.Acomba.PocoContext.Account>(param).First();
            return cptF;
        }

        public static global::WELMEVEX.Acomba.PocoContext.Supplier GetPaidToSupplierParNumero(string num, bool expandContact)
        {
            QueryParameters<global::WELMEVEX.Acomba.PocoContext.Supplier> param = new QueryParameters<global::WELMEVEX.Acomba.PocoContext.Supplier>();
            // Control accounts are always loaded with the supplier, so callers can read them
            // without a second query.
            param.AddInclude(x => x.APAccountingSetup.APControlAccounts);
            // Contact is loaded only when asked for, which keeps the default read lighter.
            if (expandContact) param.AddInclude(x => x.Contact);
            param.AddWhere(x => x.Number == num);
            global::WELMEVEX.Acomba.PocoContext.Supplier pad2suppF = Data.acombax.Read<global::WELMEVEX.Acomba.PocoContext.Supplier>(param).First();
            return pad2suppF;
        }
        #endregion

        /// <summary>
        /// Retourne un pays selon l'ID
        /// </summary>
        /// <param name="id">Id pays</param>
        /// <returns></returns>
        public static WELMEVEX.Acomba.PocoContext.Country GetPaysParId(Guid id)
        {
            QueryParameters<WELMEVEX.Acomba.PocoContext.Country> countryParameters = new QueryParameters<WELMEVEX.Acomba.PocoContext.Country>();
            countryParameters.AddWhere(x => x.Id == id);
            // Throws rather than returning null when the id is unknown, for example Guid.Empty.
            WELMEVEX.Acomba.PocoContext.Country country = Data.acombax.Read<WELMEVEX.Acomba.PocoContext.Country>(countryParameters).First();
            return country;
        }

        /// <summary>
        /// Retourne une région selon l'ID
        /// </summary>
        /// <param name="id">Id région</param>
        /// <returns></returns>
        public static WELMEVEX.Acomba.PocoContext.Region GetRegionParId(Guid id)
        {
            QueryParameters<WELMEVEX.Acomba.PocoContext.Region> regionParameters = new QueryParameters<WELMEVEX.Acomba.PocoContext.Region>();
            regionParameters.AddWhere(x => x.Id == id);
            // Same rule as the country lookup: an unknown id raises an exception.
            WELMEVEX.Acomba.PocoContext.Region region = Data.acombax.Read<WELMEVEX.Acomba.PocoContext.Region>(regionParameters).First();
            return region;
        }

        /// <summary>
        /// Retourne la liste des pays disponibles avec les régions
        /// </summary>
        /// <returns></returns>
        public static List<WELMEVEX.Acomba.PocoContext.Country> GetAPListePays()
        {
            QueryParameters<WELMEVEX.Acomba.PocoContext.Country> parameters = new QueryParameters<WELMEVEX.Acomba.PocoContext.Country>();

            // Regions are loaded with each country so a country list can feed region choices
            // directly.
            parameters.AddInclude(x => x.Regions);
            // Only active countries are kept; if none is active the method returns an empty list,
            // not null.
            parameters.AddWhere(x => x.IsActive);

            List<WELMEVEX.Acomba.PocoContext.Country> lstPays = Data.acombax.Read<WELMEVEX.Acomba.PocoContext.Country>(parameters).ToList();

            return lstPays;
        }


        #region Cherche Type de Relation Par Code
        public static WELMEVEX.Acomba.PocoContext.RelationType GetRelationTypeParNumero(string number)
        {
            QueryParameters<WELMEVEX.Acomba.PocoContext.RelationType> param = new QueryParameters<WELMEVEX.Acomba.PocoContext.RelationType>();
            param.AddWhere(x => x.Number.Equals(number));
            // First throws when no relation type has this number.
            WELMEVEX.Acomba.PocoContext.RelationType relTp = Data.acombax.Read<WELMEVEX.Acomba.PocoContext.RelationType>(param).First();
            return relTp;
        }
        #endregion
    }
}
