using System;
using System.IO;
using System.Linq;
using Configurator;
using Configurator.FileSettings;
using Xunit;

namespace Tests.Configurator
{
    // FileData on a fresh DataPath: device, user and recipe-group files are written and read back, and
    // the users file holds no name or password in plain text (PrivateKey).
    public class FileDataTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "FileDataTests." + Guid.NewGuid().ToString("N"));
        private readonly FileData _fd = new FileData();

        public FileDataTests()
        {
            Directory.CreateDirectory(_dir);
            _fd.DataPath = _dir + Path.DirectorySeparatorChar;
        }

        public void Dispose() { Directory.Delete(_dir, true); }

        [Fact]
        public void DeviceWrittenReadsBack()
        {
            ControllerData cd = new ControllerData();
            Controller c = new Controller();
            c.common_name = "Furnace1";
            c.type = 9220;
            c.ip = "127.0.0.1";
            cd.controllers.Add(c);
            _fd.SaveDevices(cd);

            Controller read = _fd.ReadDevices().controllers.Single();
            Assert.Equal("Furnace1", read.common_name);
            Assert.Equal(9220, read.type);
            Assert.Equal("127.0.0.1", read.ip);
        }

        [Fact]
        public void UsersWrittenEncryptedReadBack()
        {
            XmlUserData ud = new XmlUserData();
            XmlUser u = new XmlUser();
            u.name = "Alice";
            u.password = "secret";
            u.level = "administrator";
            ud.users.Add(u);
            _fd.WriteUserData(ud);

            string file = File.ReadAllText(Path.Combine(Path.Combine(_dir, "Users"), "Users.xml"));
            Assert.DoesNotContain("Alice", file);
            Assert.DoesNotContain("secret", file);
            XmlUser read = _fd.ReadUserData().users.Single();
            Assert.Equal(new[] { "Alice", "secret", "administrator" }, new[] { read.name, read.password, read.level });
        }

        [Fact]
        public void RecipeGroupWrittenReadsBack()
        {
            RecipeGroupData rgd = new RecipeGroupData();
            RecipeGroup g = new RecipeGroup();
            g.name = "Line1";
            g.model = 9200;
            RawRecipe r = new RawRecipe();
            r.recipe.AddRange(new short[] { 1, -2, 300 });
            r.step_description.Add("heat");
            r.recipe_description = "carburize";
            r.revision = 3;
            g.recipes.Add(r);
            rgd.groups.Add(g);
            _fd.WriteRecipeData(rgd);

            RecipeGroup read = _fd.ReadRecipeData().groups.Single();
            Assert.Equal("Line1", read.name);
            Assert.Equal(9200, read.model);
            RawRecipe rr = read.recipes.Single();
            Assert.Equal(new short[] { 1, -2, 300 }, rr.recipe);
            Assert.Equal("heat", rr.step_description.Single());
            Assert.Equal("carburize", rr.recipe_description);
            Assert.Equal(3, rr.revision);
        }
    }
}
