/*
 * Runs the LightBase provider end to end against a private copy of the test data. Each test gets
 * its own instance, so the constructor copies tests/data/lightbase into a fresh temporary folder,
 * points LIGHTBASE_DATA at it and opens a connection as admin on udb Test. Dispose closes that
 * connection, puts the variable back and deletes the copy, so no test sees another's changes.
 * Column and Execute are thin helpers over LightBaseCommand that the tests use to run statements
 * and check what the base then holds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using AlvoVex.Data.LightBaseProvider;
using AlvoVex.Data.LightBaseProvider.DataTypes;
using AlvoVex.Data.LightBaseProvider.Report;
using Xunit;

namespace AlvoVex.Tests
{
    /// <summary>
    /// Each test works on its own copy of tests/data/lightbase (udb Test: bases People and Metadata),
    /// named by LIGHTBASE_DATA; the collection runs alone since that variable is process-wide.
    /// </summary>
    [CollectionDefinition("LightBase", DisableParallelization = true)]
    public class LightBaseCollection
    {
    }

    [Collection("LightBase")]
    public class LightBaseTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so every test instance gets a
        /// distinct folder under the system temp path.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "lightbase-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initializers run before the constructor body, so this captures the value the
        /// process had before the set below replaces it.
        /// </summary>
        private readonly string oldFolder = Environment.GetEnvironmentVariable("LIGHTBASE_DATA");
        private readonly LightBaseConnection connection;

        public LightBaseTests()
        {
            // Source data is found beside the test assembly, under data/lightbase in the output
            // folder.
            string source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "lightbase");
            foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                // Stripping the source path and its separator leaves the relative path: a file at
                // source + "/Test/x" is copied to folder + "/Test/x", keeping the subfolder
                // layout.
                string target = Path.Combine(folder, file.Substring(source.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            // The variable must point at the copy before Open runs, or the connection would open
            // on whatever folder it named before.
            Environment.SetEnvironmentVariable("LIGHTBASE_DATA", folder);
            connection = new LightBaseConnection("server=localhost;udb=Test;user=admin;password=secret");
            connection.Open();
        }

        public void Dispose()
        {
            // The connection is closed before the folder it was opened on is deleted.
            connection.Close();
            Environment.SetEnvironmentVariable("LIGHTBASE_DATA", oldFolder);
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Reads every row of the statement and collects the value of one named column, in the
        /// order the reader gives them.
        /// </summary>
        private List<object> Column(string sql, string column)
        {
            List<object> values = new List<object>();
            LightBaseDataReader reader = new LightBaseCommand(sql, connection).ExecuteReader();
            while (reader.Read())
                values.Add(reader[column]);
            reader.Close();
            return values;
        }

        /// <summary>
        /// Gives back the count ExecuteNonQuery reports, which the tests compare with the number of
        /// records a statement touched.
        /// </summary>
        private int Execute(string sql)
        {
            return new LightBaseCommand(sql, connection).ExecuteNonQuery();
        }

        [Fact]
        public void ConnectionOpensAndClosesAndRefusesABadPassword()
        {
            Assert.Equal(ConnectionState.Open, connection.State);
            connection.Close();
            Assert.Equal(ConnectionState.Closed, connection.State);

            LightBaseConnection bad = new LightBaseConnection("server=localhost;udb=Test;user=admin;password=wrong");
            // A refused login throws and leaves the connection Closed rather than half open.
            Assert.Throws<LightBaseException>(() => bad.Open());
            Assert.Equal(ConnectionState.Closed, bad.State);

            // Spaces after the semicolons do not stop the connection string from being read.
            LightBaseConnection spaced = new LightBaseConnection("server=localhost;  udb=Test;  user=admin;password=secret");
            spaced.Open();
            Assert.Equal(ConnectionState.Open, spaced.State);
            spaced.Close();
        }

        [Fact]
        public void SelectFiltersSortsAndLimits()
        {
            Assert.Equal(new object[] { "Carla Dias", "Ana Souza" },
                Column("select name from People where age > 30 order by age desc", "name"));
            Assert.Equal(new object[] { "Carla Dias", "Ana Souza" },
                Column("select top 2 name, age from People order by age desc", "name"));
            // first and last each keep one row of the sorted result, here the first and last names
            // in alphabetical order.
            Assert.Equal(new object[] { "Ana Souza" }, Column("select first name from People order by name", "name"));
            Assert.Equal(new object[] { "Carla Dias" }, Column("select last name from People order by name", "name"));
            // A count comes back as a single row with its number in the column "value".
            Assert.Equal(new object[] { 2 }, Column("select count * from People where active = true", "value"));
            Assert.Empty(Column("select name from People where name = \"Nobody\"", "name"));
        }

        [Fact]
        public void InsertUpdateAndDeleteReachSetsGroupsAndParents()
        {
            // Sets are written as parenthesised lists and a group as a list of such lists, one per
            // element.
            LightBaseCommand insert = new LightBaseCommand("insert into People (name, age, phones, Addresses) values (@name, 8, (\"555\", \"558\"), ((\"Rua C\", \"Natal\")))", connection);
            insert.Parameters.Add("name", "Davi");
            Assert.Equal(1, insert.ExecuteNonQuery());
            // The new record gets OID 4 after the three already stored; @@OID returns it as the
            // string "4".
            Assert.Equal("4", new LightBaseCommand("@@OID", connection).ExecuteScalar());

            // Set and group indexes start at 0: this turns "555" into "556" and sets the city of
            // the first address.
            Execute("update People set phones[0] = \"556\", Addresses[0].city = \"Recife\" where OID = 4");
            // Inserting with parent appends to the set of record 4, giving 556, 558, 557.
            Execute("insert into People phones values (\"557\") parent OID = 4");
            Assert.Equal(new object[] { "556", "558", "557" }, (object[])Column("select phones from People where OID = 4", "phones")[0]);
            DataTable addresses = (DataTable)Column("select Addresses from People where OID = 4", "Addresses")[0];
            Assert.Equal("Recife", addresses.Rows[0]["city"]);

            // Deleting phones[0] removes only that element and counts as one change.
            Assert.Equal(1, Execute("delete from People.phones[0] where OID = 4"));
            Assert.Equal(new object[] { "558", "557" }, (object[])Column("select phones from People where OID = 4", "phones")[0]);
            Assert.Equal(1, Execute("delete from People where name = \"Davi\""));
            Assert.Equal(new object[] { 3 }, Column("select count * from People", "value"));
        }

        [Fact]
        public void TextSearchFindsWordsInAnyTextFieldAndHighlightsThem()
        {
            LightBaseDataReader reader = new LightBaseCommand("textsearch name in People souza", connection).ExecuteReader();
            // Highlighting is switched on before Read, so the value read comes back with the
            // matched word wrapped in b tags.
            reader.UseHighLight = true;
            Assert.True(reader.Read());
            Assert.Equal("Ana <b>Souza</b>", reader["name"]);
            Assert.False(reader.Read());
            reader.Close();
        }

        [Fact]
        public void DataAdapterFillsAndWritesBackADataSet()
        {
            LightBaseDataAdapter adapter = new LightBaseDataAdapter("select * from People", connection);
            DataSet people = new DataSet();
            // Fill loads the three People records and picks OID as the key column when none is
            // given.
            Assert.Equal(3, adapter.Fill(people));
            Assert.Equal("OID", adapter.KeyColumn);

            DataRow ana = people.Tables["People"].Select("OID = 1")[0];
            ana["name"] = "Ana S. Souza";
            people.Tables["People"].Select("OID = 2")[0].Delete();
            DataRow phone = people.Tables["phones"].NewRow();
            phone["_parent"] = 1;
            phone["phones"] = "777";
            people.Tables["phones"].Rows.Add(phone);
            // The three changes written back are the renamed Ana, the deleted record 2 and the new
            // phone added under parent 1.
            Assert.Equal(3, adapter.Update(people));

            Assert.Equal(new object[] { "Ana S. Souza", "Carla Dias" }, Column("select name from People", "name"));
            Assert.Equal(new object[] { "111", "222", "777" }, (object[])Column("select phones from People where OID = 1", "phones")[0]);
            // Only two records remain after the update.
            Assert.Equal(2, adapter.Fill(new DataSet()));

            // A second Fill of a view reads it again; a text key finds the rows already held.
            LightBaseDataAdapter count = new LightBaseDataAdapter("select count * from People", connection);
            // The first Fill of the count view is made before record 3 is deleted; the second must
            // show the new total of 1.
            count.Fill(new DataSet());
            Execute("delete from People where OID = 3");
            DataSet counted = new DataSet();
            count.Fill(counted);
            Assert.Equal(1, counted.Tables[0].Rows[0]["value"]);
            LightBaseDataAdapter byName = new LightBaseDataAdapter("select * from People", connection) { KeyColumn = "name" };
            DataSet named = new DataSet();
            byName.Fill(named);
            // With name as the key the refill matches the row already in the table, so the table
            // still holds one row.
            Assert.Equal(1, byName.Fill(named));
            Assert.Single(named.Tables["People"].Rows);

            // A refill meets the unique values of a set again, in the rows it already filled.
            Execute("class Label extent Labels { string(20) title; set string(20) codes unique; }");
            Execute("new Label { title = \"a\", codes = (\"x\", \"y\") }");
            LightBaseDataAdapter labels = new LightBaseDataAdapter("select * from Labels", connection);
            DataSet labelled = new DataSet();
            labels.Fill(labelled);
            labels.Fill(labelled);
            // After two fills the set still holds just its two codes, x and y, rather than four
            // rows.
            Assert.Equal(2, labelled.Tables["codes"].Rows.Count);
        }

        [Fact]
        public void ClassesAreDefinedInstantiatedListedAndDropped()
        {
            // Besides its extent, a class can carry a caption and a description, and an attribute
            // a label and textindex.
            Execute("class Task extent Tasks \"Tasks\" \"A task\" { string(100) title \"Title\" textindex; set string(20) tags; }");
            Execute("new Task { title = \"Ler o jornal\", tags = (\"casa\", \"manhã\") }");
            // An equality test on a set matches a record when any element of the set equals the
            // value.
            Assert.Equal(new object[] { "Ler o jornal" }, Column("select title from Tasks where tags = \"casa\"", "title"));
            Assert.Contains("Tasks", Column("select * from extents", "name"));

            // A class three levels down inherits the attributes of all its ancestors.
            Execute("class Owned { string(20) owner; }");
            Execute("class Named extends Owned { string(100) title; }");
            Execute("class Errand extends Named { string(20) place; }");
            Execute("class Urgent extends Errand extent Urgents { string(20) until; }");
            Execute("new Urgent { owner = \"Ana\", title = \"Pagar a luz\", place = \"banco\", until = \"hoje\" }");
            Assert.Equal(new object[] { "Ana" }, Column("select owner from Urgents where place = \"banco\"", "owner"));
            // Classes are dropped from the most derived one upward.
            Execute("drop class Urgent");
            Execute("drop class Errand");
            Execute("drop class Named");
            Execute("drop class Owned");

            Execute("drop class Task");
            Assert.DoesNotContain("Tasks", Column("select * from extents", "name"));
            // Once the test classes are dropped, Metadata lists only Person again.
            Assert.Equal(new object[] { "Person" }, Column("select TypeName from Metadata", "TypeName"));
        }

        [Fact]
        public void CatalogsReportsAndSoundsAreRead()
        {
            Assert.Equal(new object[] { Environment.MachineName }, Column("select * from servers", "name"));
            // Each server row holds its udbs as a nested table.
            Assert.Equal("Test", ((DataTable)Column("select * from servers", "udbs")[0]).Rows[0]["name"]);
            Assert.Equal(new object[] { "admin", "ana" }, Column("select * from users", "login"));
            Assert.Equal(new object[] { "list" }, Column("select * from People.reports", "name"));

            // Sound values and reports come from the connected reader, so the cast relies on
            // ExecuteReader returning one for this select.
            LightBaseConnectedDataReader reader = (LightBaseConnectedDataReader)new LightBaseCommand("select * from People where OID = 1", connection).ExecuteReader();
            Assert.True(reader.Read());
            Assert.Equal(eSoundType.stWave, ((SoundDataType)reader["voice"]).Type);
            // The voice of record 1 is a WAVE sound of 12 bytes.
            Assert.Equal(12, ((SoundDataType)reader["voice"]).Stream.Length);
            LightBaseReports reports = new LightBaseReports(reader);
            // Printing a report writes a text file named base-report under the server and udb
            // folder of the data copy.
            string printed = Path.Combine(folder, "localhost", "Test", "print", "People-list.txt");
            reports.OpenReport("list").Print();
            Assert.Equal("1: Ana Souza (111, 222)", File.ReadAllText(printed));
            // A report given its own XML records prints those instead of the reader's; a field the
            // XML lacks, here phones, is left as its placeholder.
            reports.OpenReport("list", "<records><record><OID>9</OID><name>Zé</name></record></records>").Print();
            Assert.Throws<LightBaseReportException>(() => reports.OpenReport("missing"));
            reader.Close();
            Assert.Equal("9: Zé ({phones})", File.ReadAllText(printed));
        }

        [Fact]
        public void ABadStatementGivesTheCompilersError()
        {
            // Compile errors surface when the command is built, not when it runs. "select name "
            // is 12 characters, so the missing keyword is reported at column 13, where People
            // stands.
            LightBaseException error = Assert.Throws<LightBaseException>(() => new LightBaseCommand("select name People", connection));
            Assert.Equal("-- line 1 col 13: \"from\" expected", error.Message);
            Assert.Throws<LightBaseException>(() => new LightBaseCommand("update People set age 3", connection));
        }

        [Fact]
        public void WhereClausesTranslateOperatorsNullsBooleansDatesAndGroups()
        {
            Assert.Equal(new object[] { "Bruno Lima", "Carla Dias" }, Column("select name from People where age != 34", "name"));
            Assert.Equal(new object[] { "Ana Souza" }, Column("select name from People where birth != null", "name"));
            // Parentheses group the or before it is joined to the and; only Bruno Lima is inactive
            // and outside ages 30 to 50.
            Assert.Equal(new object[] { "Bruno Lima" }, Column("select name from People where active = false and (age < 30 or age > 50)", "name"));
            LightBaseCommand byDate = new LightBaseCommand("select name from People where birth >= @date", connection);
            byDate.Parameters.Add("date", new DateTime(1990, 5, 17));
            // A select run through ExecuteNonQuery gives the number of matching records, here one
            // birth date on or after the parameter's date.
            Assert.Equal(1, byDate.ExecuteNonQuery());
            Assert.Single(Column("select name from People where Addresses.city = \"Olinda\" and Addresses.street = \"Rua B 2\"", "name"));
            Assert.Empty(Column("select name from People where Addresses.city = \"Olinda\" and Addresses.street = \"Rua A 1\"", "name"));
        }

        [Fact]
        public void ParametersArePreparedByTheCompilerAndFilledByName()
        {
            LightBaseCommand command = new LightBaseCommand("select name from People where age > @min and active = @active", connection);
            // Parsing the statement already creates one parameter for each of @min and @active,
            // before any value is given.
            Assert.Equal(2, command.Parameters.Count);
            command.Parameters.Add("min", 30);
            ((LightBaseParameter)command.Parameters["active"]).Value = true;
            // Ages above 30 among active records give two matches; raising the minimum to 40
            // leaves one.
            Assert.Equal(2, command.ExecuteNonQuery());
            ((LightBaseParameter)command.Parameters["min"]).Value = 40;
            Assert.Equal(1, command.ExecuteNonQuery());

            LightBaseDataAdapter adapter = new LightBaseDataAdapter("select name from People where OID = @id", connection);
            adapter.SelectCommand.Parameters.Add("@id", 3);
            // The parameter was added as "@id" but is listed as "id", without the leading @.
            Assert.Equal("id", adapter.GetFillParameters()[0].ParameterName);
            DataSet people = new DataSet();
            adapter.Fill(people);
            Assert.Equal("Carla Dias", people.Tables[0].Rows[0]["name"]);
        }
    }
}
