using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace Game.Tests
{
    public class TableTests
    {
        static string TablesFolder()
        {
            for (var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
            {
                string tables = Path.Combine(d.FullName, "001_ZENVIRIX", "Tables");
                if (Directory.Exists(tables)) return tables;
            }
            throw new DirectoryNotFoundException("001_ZENVIRIX/Tables");
        }

        static string Verify()
        {
            string result = "not run";
            l_TableLoader.DoVerify(r => result = r, true);
            return result;
        }

        // Every shipped table loads through its l_TableLoaderHelper.LoadFromCSV_ method (as the loader
        // finds them by name), which registers the table's verifySecure; the verifiers that battle entry runs
        // (l_TableLoader.DoVerify) then all agree with the checksums taken while loading.
        [Fact]
        public void ShippedTablesLoadAndPassTheLoadersVerify()
        {
            var saved = new List<Func<bool>>(l_TableLoader.TableVerifiers);
            l_TableLoader.TableVerifiers.Clear();
            try
            {
                int loaded = 0;
                foreach (string csv in Directory.GetFiles(TablesFolder(), "*.csv").OrderBy(f => f))
                {
                    MethodInfo load = typeof(l_TableLoaderHelper).GetMethod("LoadFromCSV_" + Path.GetFileNameWithoutExtension(csv));
                    if (load == null) continue;
                    load.Invoke(null, new object[] { File.ReadAllText(csv) });
                    loaded++;
                }
                Assert.True(loaded > 300, loaded + " tables loaded");
                Assert.Equal(loaded, l_TableLoader.TableVerifiers.Count);
                Assert.Null(Verify());
            }
            finally
            {
                l_TableLoader.TableVerifiers.Clear();
                l_TableLoader.TableVerifiers.AddRange(saved);
            }
        }

        // A loaded value changed afterwards (a weapon's fire interval) breaks its table's checksum, and
        // DoVerify names the failing verifier; putting the value back makes the table whole again.
        [Fact]
        public void ChangedWeaponValueFailsTheLoadersVerify()
        {
            var saved = new List<Func<bool>>(l_TableLoader.TableVerifiers);
            l_TableLoader.TableVerifiers.Clear();
            try
            {
                l_TableLoaderHelper.LoadFromCSV_l_SystemVariable(File.ReadAllText(Path.Combine(TablesFolder(), "l_SystemVariable.csv")));
                l_TableLoaderHelper.LoadFromCSV_l_Weapon(File.ReadAllText(Path.Combine(TablesFolder(), "l_Weapon.csv")));
                Assert.True(l_Weapon.verifySecure());
                Assert.Null(Verify());

                l_Weapon weapon = l_Weapon.List[0];
                int rapid = weapon.RapidTime;
                weapon.RapidTime = rapid / 2;
                Assert.False(l_Weapon.verifySecure());
                Assert.Equal("tb1", Verify());

                weapon.RapidTime = rapid;
                Assert.Null(Verify());
            }
            finally
            {
                l_TableLoader.TableVerifiers.Clear();
                l_TableLoader.TableVerifiers.AddRange(saved);
            }
        }
    }
}
