using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Microsoft.Win32;
using ObroVik.Extensions.Design;
using ObroVik.OL;
using VisualStudioDesignHost;
using Xunit;

namespace ObroVikOLDesign.Tests
{
    [Designer(typeof(ModuleRootDesigner), typeof(IRootDesigner))]
    public class OtherModule : Component
    {
    }

    [Collection("design")]
    public class DesignerTests
    {
        [Fact]
        public void ManagerDesignerAllowsOneManagerPerModuleAndReportsItsPages()
        {
            DesignFixture.OpenSolution();
            using (DesignHost designer = new DesignHost())
            {
                OBDELIXOlFormsManager manager = designer.Place<OBDELIXOlFormsManager>();
                ComponentDesigner managerDesigner = (ComponentDesigner)designer.Host.GetDesigner(manager);
                Assert.Equal("Reset Regions", managerDesigner.Verbs[0].Text);
                OBDELIXOlFormsCollectionItem page = designer.Place<OBDELIXOlFormsCollectionItem>();
                manager.Items.Add(page);
                Assert.Equal(new object[] { page }, managerDesigner.AssociatedComponents);
                Exception e = Assert.ThrowsAny<Exception>(() => designer.Place<OBDELIXOlFormsManager>());
                Assert.Contains("second", e.Message);
            }
        }

        [Fact]
        public void ManagerCountIsNotCheckedWithoutAnOpenProject()
        {
            OBDELIXSolutionUtilites.Dte = null;
            using (DesignHost designer = new DesignHost())
            {
                designer.Place<OBDELIXOlFormsManager>();
                designer.Place<OBDELIXOlFormsManager>();
                Assert.Equal(3, designer.Host.Container.Components.Count);
            }
        }

        [Fact]
        public void ManagerIsRefusedOnAModuleOfAnotherType()
        {
            using (DesignHost designer = new DesignHost(typeof(OtherModule)))
            {
                Exception e = Assert.ThrowsAny<Exception>(() => designer.Place<OBDELIXOlFormsManager>());
                Assert.Contains("OtherModule", e.Message);
            }
        }

        [Fact]
        public void ResetRegionsClearsTheAddinsRegionsInBothHives()
        {
            DesignFixture.OpenSolution();
            foreach (RegistryKey hive in new[] { Registry.CurrentUser, Registry.LocalMachine })
            {
                using (RegistryKey key = hive.CreateSubKey(@"Software\ObroVik\OL\Forms\Test.Addin"))
                {
                    key.SetValue("Region", "DockLeft");
                    key.CreateSubKey("OBDELIXOlFormsCollectionItem1").SetValue("Region", "DockTop");
                    key.CreateSubKey("Other").SetValue("Keep", 1);
                }
            }
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\ObroVik\OL\Forms\Addins"))
            {
                key.SetValue("Test.Addin", 1);
            }
            try
            {
                using (DesignHost designer = new DesignHost())
                {
                    Assert.NotNull(designer.RunVerb(designer.Place<OBDELIXOlFormsManager>(), "Reset Regions"));
                }
                foreach (RegistryKey hive in new[] { Registry.CurrentUser, Registry.LocalMachine })
                {
                    using (RegistryKey key = hive.OpenSubKey(@"Software\ObroVik\OL\Forms\Test.Addin"))
                    {
                        Assert.Equal(0, key.ValueCount);
                        Assert.Equal(new[] { "other" }, Array.ConvertAll(key.GetSubKeyNames(), n => n.ToLowerInvariant()));
                    }
                }
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\ObroVik\OL\Forms\Addins"))
                {
                    Assert.Equal(0, key.ValueCount);
                }
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\ObroVik", false);
                Registry.LocalMachine.DeleteSubKeyTree(@"Software\ObroVik", false);
            }
        }

        [Fact]
        public void ResetRegionsTakesTheModulesFullNameWithoutProgIdAttribute()
        {
            Solution solution = new Solution();
            solution.AddClass("MyAddin.PlainModule", typeof(OBDELIXAddinModule).FullName);
            OBDELIXSolutionUtilites.Dte = solution.CreateDte();
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\ObroVik\OL\Forms\MyAddin.PlainModule"))
            {
                key.SetValue("Region", "DockLeft");
            }
            try
            {
                using (DesignHost designer = new DesignHost())
                {
                    designer.RunVerb(designer.Place<OBDELIXOlFormsManager>(), "Reset Regions");
                }
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\ObroVik\OL\Forms\MyAddin.PlainModule"))
                {
                    Assert.Equal(0, key.ValueCount);
                }
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\ObroVik", false);
            }
        }

        [Fact]
        public void ResetRegionsTakesTheModulesFullNameWhenItsAttributesHoldNoProgId()
        {
            Solution solution = new Solution();
            solution.AddClass("MyAddin.GuidModule", typeof(OBDELIXAddinModule).FullName).Attributes["Guid"] = "\"0C2D2A4E-7C63-4A4B-9A57-3F1D2B9E8A11\"";
            OBDELIXSolutionUtilites.Dte = solution.CreateDte();
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\ObroVik\OL\Forms\MyAddin.GuidModule"))
            {
                key.SetValue("Region", "DockLeft");
            }
            try
            {
                using (DesignHost designer = new DesignHost())
                {
                    designer.RunVerb(designer.Place<OBDELIXOlFormsManager>(), "Reset Regions");
                }
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\ObroVik\OL\Forms\MyAddin.GuidModule"))
                {
                    Assert.Equal(0, key.ValueCount);
                }
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\ObroVik", false);
            }
        }

        [Fact]
        public void ItemDesignerTurnsOnTheOfficeThemeForANewPage()
        {
            using (DesignHost designer = new DesignHost())
            {
                Assert.True(designer.Place<OBDELIXOlFormsCollectionItem>().UseOfficeThemeForBackground);
            }
        }

        [Fact]
        public void SerializersAddSetOwnerAndMoveItemIdLast()
        {
            OBDELIXSolutionUtilites.Dte = null;
            using (DesignHost designer = new DesignHost())
            {
                OBDELIXOlFormsManager manager = designer.Place<OBDELIXOlFormsManager>();
                OBDELIXOlFormsCollectionItem page = designer.Place<OBDELIXOlFormsCollectionItem>();
                manager.Items.Add(page);
                page.ItemID = 7;
                page.InspectorMode = OBDELIXOlInspectorMode.oimRead;
                string[] managerCode = designer.GenerateCode(manager).Trim().Split('\n');
                string[] pageCode = designer.GenerateCode(page).Trim().Split('\n');
                Assert.Contains(".Items.Add(this." + page.Site.Name + ")", string.Join("\n", managerCode));
                Assert.EndsWith(".SetOwner(this);", managerCode[managerCode.Length - 1].Trim());
                Assert.Contains(".InspectorMode = ", string.Join("\n", pageCode));
                Assert.EndsWith(".ItemID = 7;", pageCode[pageCode.Length - 1].Trim());
            }
        }
    }
}
