// Stand-in for the Acomba SDK client (WELMEVEX.SDK.API.AcombaX): the company's books are a JSON file on this machine,
// %ACOMBAX_DONNEES% or %LOCALAPPDATA%\AcombaX, "<company>.json" = {"Usagers":{"user":"password"},"ClesDev":["key"],"Tables":{"Customer":[{...}],...}}.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using WELMEVEX.Acomba.PocoContext;

namespace WELMEVEX.SDK.API
{
    public class AcombaX
    {
        public AcombaX(string host, int port) { ARService = new ARService(this); APService = new APService(this); }
        public string DevKey { get; set; }
        public ARService ARService { get; }
        public APService APService { get; }
        string fichier; JObject racine; DateTime date; bool connecte; Dictionary<string, ILookup<string, JToken>> index;
        readonly List<object> nouveaux = new List<object>();
        static readonly ConditionalWeakTable<object, object> partielles = new ConditionalWeakTable<object, object>();
        static readonly JsonSerializer ser = JsonSerializer.Create(new JsonSerializerSettings { ContractResolver = new Resolveur() });

        public void Login(string user, string password, string company)
        {
            connecte = false;
            var dossier = Environment.GetEnvironmentVariable("ACOMBAX_DONNEES") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "AcombaX");
            fichier = Path.Combine(dossier, string.Concat((company ?? "").Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c)) + ".json");
            if (!File.Exists(fichier)) throw new FaultException("Société Acomba introuvable : " + company);
            Charger();
            if (DevKey == null || !((racine["ClesDev"] as JArray) ?? new JArray()).Any(k => (string)k == DevKey)) throw new FaultException("Clé de développeur refusée.");
            if (user == null || (string)racine["Usagers"]?[user] != password) throw new FaultException("Usager ou mot de passe invalide.");
            connecte = true;
        }
        public void Logout() { connecte = false; }

        void Charger() { racine = JObject.Parse(File.ReadAllText(fichier)); date = File.GetLastWriteTimeUtc(fichier); }
        void Verifier()
        {
            if (!connecte) throw new FaultException("Aucune session Acomba ouverte.");
            if (File.GetLastWriteTimeUtc(fichier) != date) Charger();
        }
        void Persister() { File.WriteAllText(fichier, racine.ToString(Formatting.None)); date = File.GetLastWriteTimeUtc(fichier); }
        JArray Table(Type t)
        {
            var tables = racine["Tables"] as JObject ?? (JObject)(racine["Tables"] = new JObject());
            return tables[t.Name] as JArray ?? (JArray)(tables[t.Name] = new JArray());
        }

        public List<T> Read<T>(QueryParameters<T> parameters) where T : class
        {
            Verifier();
            index = new Dictionary<string, ILookup<string, JToken>>();
            var incl = parameters.Includes.SelectMany(Chemins).ToList();
            var carte = new Dictionary<string, object>();
            var tous = Table(typeof(T)).Select(r => Objet(typeof(T), (JObject)r, carte)).ToList();
            Inclure(tous, incl.Concat(parameters.Wheres.SelectMany(Chemins)), carte);
            var preds = parameters.Wheres.Select(w => w.Compile()).ToList();
            var ids = new HashSet<string>(tous.Cast<T>().Where(o => preds.All(p => { try { return p(o); } catch (NullReferenceException) { return false; } })).Select(Cle));
            carte = new Dictionary<string, object>();
            var res = Table(typeof(T)).Where(r => ids.Contains((string)r["Id"])).Select(r => Objet(typeof(T), (JObject)r, carte)).ToList();
            Inclure(res, incl, carte);
            return res.Cast<T>().ToList();
        }

        public T GetNew<T>() where T : class, new()
        {
            var o = new T();
            typeof(T).GetProperty("Id")?.SetValue(o, Guid.NewGuid());
            nouveaux.Add(o);
            return o;
        }

        public T Save<T>(T entity) where T : class
        {
            Verifier();
            var vus = new HashSet<object>(); var neufs = new HashSet<object>(nouveaux);
            Ecrire(entity, vus);
            // New records that only point at a new record of this save (e.g. a payment schedule whose APEntry is set) go with it.
            for (bool encore = true; encore;)
            {
                encore = false;
                foreach (var n in nouveaux.Where(n => !vus.Contains(n) && Props(n.GetType()).Any(p => EstEntite(p.PropertyType) && p.GetValue(n) is object v && vus.Contains(v) && neufs.Contains(v))).ToList()) { Ecrire(n, vus); encore = true; }
            }
            nouveaux.RemoveAll(vus.Contains);
            Persister();
            return entity;
        }

        public void Delete<T>(T entity) where T : class { Verifier(); Supprimer(typeof(T), Cle(entity)); Persister(); }

        void Supprimer(Type t, string id)
        {
            Table(t).Where(r => (string)r["Id"] == id).ToList().ForEach(r => r.Remove());
            foreach (var p in Props(t).Where(p => EstEntite(Element(p.PropertyType))))
            {
                var e = Element(p.PropertyType); var fk = FkColl(p, t);
                foreach (var r in Table(e).Where(r => (string)r[fk] == id).ToList()) Supprimer(e, (string)r["Id"]);
            }
        }

        void Ecrire(object o, HashSet<object> vus)
        {
            if (o == null || !vus.Add(o)) return;
            var t = o.GetType(); bool ent = EstEntite(t);
            if (ent && Cle(o) == Guid.Empty.ToString()) t.GetProperty("Id").SetValue(o, Guid.NewGuid());
            foreach (var p in Props(t))
            {
                var v = p.GetValue(o); var e = Element(p.PropertyType);
                if (v == null || p.PropertyType.IsValueType || v is string) continue;
                if (EstEntite(p.PropertyType)) { Ecrire(v, vus); FkNav(t, p)?.SetValue(o, Guid.Parse(Cle(v))); }
                else if (EstEntite(e))
                {
                    var fk = FkColl(p, t); var fkp = e.GetProperty(fk); var ids = new HashSet<string>();
                    foreach (var c in (IEnumerable)v) { fkp?.SetValue(c, Guid.Parse(Cle(o))); Ecrire(c, vus); ids.Add(Cle(c)); }
                    if (!partielles.TryGetValue(v, out _))
                        foreach (var r in Table(e).Where(r => (string)r[fk] == Cle(o) && !ids.Contains((string)r["Id"])).ToList()) Supprimer(e, (string)r["Id"]);
                }
                else if (t.Namespace == p.PropertyType.Namespace) Ecrire(v, vus);
            }
            if (!ent) return;
            var table = Table(t); var ligne = JObject.FromObject(o, ser);
            var ancien = table.FirstOrDefault(r => (string)r["Id"] == Cle(o));
            if (ancien != null) { ancien.Replace(ligne); return; }
            table.Add(ligne);
            // A record numbered with its company sequence (e.g. "020_ARRECEIPTSEQUENCEID") moves the sequence on.
            var seq = Table(typeof(CompanySequence)).FirstOrDefault(r => ((string)r["SequenceType"])?.EndsWith("_" + t.Name.ToUpper() + "SEQUENCEID") == true);
            if (seq != null && (string)ligne["Number"] == (string)seq["Value"]) seq["Value"] = (int)seq["Value"] + 1;
        }

        object Objet(Type t, JObject r, Dictionary<string, object> carte)
        {
            var id = (string)r["Id"];
            if (carte.TryGetValue(id, out var o)) return o;
            carte[id] = o = r.ToObject(t, ser);
            foreach (var p in Props(t).Where(p => EstEntite(Element(p.PropertyType)))) if (p.GetValue(o) is object c) partielles.GetValue(c, k => k);
            return o;
        }

        void Inclure(IEnumerable<object> objets, IEnumerable<string[]> chemins, Dictionary<string, object> carte)
        {
            foreach (var ch in chemins)
            {
                var courants = objets.ToList();
                foreach (var nom in ch)
                {
                    var suivants = new List<object>();
                    foreach (var o in courants.Where(o => o != null))
                    {
                        var t = o.GetType(); var p = t.GetProperty(nom); if (p == null) continue;
                        var pt = p.PropertyType; var e = Element(pt);
                        if (EstEntite(pt))
                        {
                            var id = FkNav(t, p)?.GetValue(o)?.ToString();
                            var r = Index(pt, "Id")[id ?? ""].FirstOrDefault();
                            if (r != null) { var v = Objet(pt, (JObject)r, carte); p.SetValue(o, v); suivants.Add(v); }
                        }
                        else if (EstEntite(e))
                        {
                            var fk = FkColl(p, t); var c = (IList)Activator.CreateInstance(pt);
                            foreach (var r in Index(e, fk)[Cle(o)]) c.Add(Objet(e, (JObject)r, carte));
                            p.SetValue(o, c); suivants.AddRange(c.Cast<object>());
                        }
                        else if (!pt.IsValueType && pt != typeof(string) && p.GetValue(o) is object v) suivants.Add(v);
                    }
                    courants = suivants;
                }
            }
        }

        ILookup<string, JToken> Index(Type t, string col)
        {
            var k = t.Name + "." + col;
            return index.TryGetValue(k, out var l) ? l : index[k] = Table(t).ToLookup(x => (string)x[col] ?? "");
        }

        static IEnumerable<string[]> Chemins(LambdaExpression l)
        {
            var v = new Visiteur { Racine = l.Parameters[0] }; v.Visit(l.Body); return v.L;
        }
        class Visiteur : ExpressionVisitor
        {
            public ParameterExpression Racine; public List<string[]> L = new List<string[]>();
            protected override Expression VisitMember(MemberExpression m)
            {
                var noms = new List<string>(); Expression e = m;
                for (; e is MemberExpression me; e = me.Expression) noms.Insert(0, me.Member.Name);
                if (e == Racine) L.Add(noms.ToArray());
                return base.VisitMember(m);
            }
        }
        class Resolveur : DefaultContractResolver
        {
            protected override JsonProperty CreateProperty(MemberInfo m, MemberSerialization s)
            {
                var p = base.CreateProperty(m, s); if (!p.Writable || EstEntite(p.PropertyType) || EstEntite(Element(p.PropertyType))) p.Ignored = true; return p;
            }
        }

        static IEnumerable<PropertyInfo> Props(Type t) => t.GetProperties().Where(p => p.CanWrite && p.GetIndexParameters().Length == 0);
        static bool EstEntite(Type t) => t != null && t.Namespace == typeof(Customer).Namespace && t.GetProperty("Id")?.PropertyType == typeof(Guid);
        static Type Element(Type t) => t.IsGenericType && typeof(IEnumerable).IsAssignableFrom(t) ? t.GetGenericArguments()[0] : null;
        static string Cle(object o) => o.GetType().GetProperty("Id").GetValue(o).ToString();
        static PropertyInfo FkNav(Type t, PropertyInfo p) => t.GetProperty(p.Name + "Id") ?? t.GetProperty(p.PropertyType.Name + "Id");
        // The key of a collection's items: APEntry.TransactionLines -> TransactionLine.APEntryId, Contact.TargetRelationships -> Relationship.TargetContactId.
        static string FkColl(PropertyInfo p, Type parent)
        {
            var e = Element(p.PropertyType).Name + "s";
            return (p.Name.EndsWith(e) ? p.Name.Substring(0, p.Name.Length - e.Length) : "") + parent.Name + "Id";
        }
    }

    public class ARService
    {
        readonly AcombaX x; internal ARService(AcombaX x) { this.x = x; }
        public Customer SaveCustomer(Customer customer) => x.Save(customer);
        public SalesRep SaveSalesRep(SalesRep salesRep) => x.Save(salesRep);
    }

    public class APService
    {
        readonly AcombaX x; internal APService(AcombaX x) { this.x = x; }
        public Supplier SaveSupplier(Supplier supplier) => x.Save(supplier);
        public APEntry CreateAPEntry(APEntry entry)
        {
            if (entry.TransactionLines.Sum(l => l.Amount) != 0) throw new FaultException("Écriture non balancée : la somme des lignes doit être nulle.");
            return x.Save(entry);
        }
    }
}
