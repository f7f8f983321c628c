/*
 * Checks ListItem's ComboBox lookups. FindByValue matches the value as text and returns the first
 * of two items that share it. FindByKey matches case exactly, and both return null when nothing
 * matches.
 */
using selvoVel.Common;
using System.Windows.Forms;
using Xunit;

namespace selvoVel.Tests
{
    public class ListItemTests
    {
        [Fact]
        public void FindsItemsByValueAndByKey()
        {
            ComboBox cmb = new ComboBox();
            cmb.Items.Add(new ListItem("MySQL", 1));
            cmb.Items.Add(new ListItem("PostgreSQL", 2));
            cmb.Items.Add(new ListItem("Other", 2));
            Assert.Equal("PostgreSQL", ListItem.FindByValue(cmb, "2").Key);
            Assert.Null(ListItem.FindByValue(cmb, "3"));
            Assert.Equal(1, ListItem.FindByKey(cmb, "MySQL").Value);
            Assert.Null(ListItem.FindByKey(cmb, "mysql"));
        }
    }
}
