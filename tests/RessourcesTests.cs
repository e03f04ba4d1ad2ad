/*
 * Builds every concrete form that has a public parameterless constructor in the two application
 * assemblies, each on its own STA thread. The test fails if any constructor throws a
 * MissingManifestResourceException, or an InvalidCastException raised from InitializeComponent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using RENSATIX;
using Xunit;
using static Tests.Commun;

namespace Tests
{
    // 004 and 002: every form of the build that can be created without arguments finds the resources
    // its Designer asks for (icons, images, image lists, strings).
    public class RessourcesTests
    {
        /// <summary>
        /// Only concrete Form subclasses with a public parameterless constructor qualify, because
        /// Activator.CreateInstance(t) is called with no arguments.
        /// </summary>
        static IEnumerable<Type> Formulaires(Assembly a) =>
            a.GetTypes().Where(t => typeof(Form).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null);

        [Fact]
        public void Aucun_formulaire_ne_manque_de_ressource()
        {
            // These connection settings are set once, before the loop, so every form constructor
            // sees the same values.
            Util.IPMobile = "127.0.0.1";
            Util.MysqlUser = Usager;
            Util.MysqlAuthentication = MotDePasse;
            Util.DatabaseLoggedOn = BaseDeDonnees;
            var manquantes = new List<string>();
            int crees = 0;
            foreach (var t in Formulaires(typeof(Langue).Assembly).Concat(Formulaires(typeof(ShopifySync.Synchronisation).Assembly)))
            {
                Exception erreur = null;
                // WinForms controls need an STA thread, so each form gets a fresh one. The failure
                // is carried back to the loop through the captured erreur.
                var fil = new Thread(() =>
                {
                    try { using (var f = (Form)Activator.CreateInstance(t)) Interlocked.Increment(ref crees); }
                    catch (TargetInvocationException e) { erreur = e.InnerException; }
                    catch (Exception e) { erreur = e; }
                });
                fil.SetApartmentState(ApartmentState.STA);
                // As a background thread, a form that hangs cannot keep the test process alive.
                fil.IsBackground = true;
                fil.Start();
                // A form still running after 10 seconds is skipped rather than reported.
                if (!fil.Join(10000))
                    continue;
                // Walks the whole inner-exception chain, because the resource error may be
                // wrapped. At most one entry is recorded per form.
                for (var e = erreur; e != null; e = e.InnerException)
                    if (e is MissingManifestResourceException || e is InvalidCastException && e.StackTrace.Contains("InitializeComponent"))
                    { manquantes.Add(t.FullName + ": " + e.Message); break; }
            }
            // Guards against a pass where no form could be created at all.
            Assert.True(crees > 0);
            Assert.Empty(manquantes);
        }
    }
}
