/*
 * Checks DBAticleProperties, which holds per-module property definitions keyed by Guid, and
 * DBArticlePropertyValue, which holds per-article values that point at a definition's Guid. The
 * first fact also shows that deleting a definition removes its values. The second fact uses new
 * Guids with no definition behind them, so values are written without a matching property.
 */
using System;
using System.Linq;
using Xunit;

namespace torreNex.Business.Tests
{
    public class PropertyTests
    {
        /// <summary>
        /// Create does not return the Guid, so the definition is found again by its name, which
        /// must be unique in the module.
        /// </summary>
        static Guid Guid(DBAticleProperties properties, int moduleID, string name)
        {
            return properties.GetAll(moduleID).Single(p => p.Property == name).Guid;
        }

        [Fact]
        public void PropertyDefinitionsAreOrderedUpdatedAndDeletedWithTheirValues()
        {
            var properties = new DBAticleProperties();
            Assert.True(properties.Create(1101, "Weight", "kg", 2, "text", null, "top", true));
            Assert.True(properties.Create(1101, "Color", null, 1, "list", "red|blue", "top", false));
            Assert.True(properties.Create(1101, "Size", "cm", 0, "text", null, "bottom", true));
            Guid weight = Guid(properties, 1101, "Weight"), color = Guid(properties, 1101, "Color");

            // The definitions are listed by ascending sort order (Size 0, Color 1, Weight 2), not
            // in the order they were inserted.
            Assert.Equal(new[] { "Size", "Color", "Weight" }, properties.GetAll(1101).Select(p => p.Property));
            Assert.Equal("red|blue", properties.GetOne(color).PropertyDef);
            // Update keeps the Guid, so later reads and the value rows still reach the renamed
            // definition.
            Assert.True(properties.Update(weight, "Mass", "g", 3, "text", "0", "top", false));
            Assert.Equal("Mass", new DBAticleProperties().GetOne(weight).Property);

            var values = new DBArticlePropertyValue();
            Assert.True(values.Create(1101, 110001, color, "red"));
            Assert.True(values.Create(1101, 110001, weight, "5"));
            Assert.True(properties.Delete(color));
            Assert.Null(new DBAticleProperties().GetOne(color));
            // Only Weight's "5" remains, because deleting Color also removed its "red" value.
            Assert.Equal(new[] { "5" }, new DBArticlePropertyValue().GetAll(1101).Select(v => v.PropertyValue));

            properties.DeleteByModule(1101);
            Assert.Empty(new DBAticleProperties().GetAll(1101));
        }

        [Fact]
        public void PropertyValuesAreCreatedReadMovedAndDeleted()
        {
            Guid size = System.Guid.NewGuid(), weight = System.Guid.NewGuid();
            var values = new DBArticlePropertyValue();
            Assert.True(values.Create(1201, 120001, size, "small"));
            Assert.True(values.Create(1201, 120002, size, "large"));
            // Both values count under module 1201, even though they belong to different articles.
            Assert.Equal(2, values.GetAll(1201).Count);
            // The value is read by article id to learn the Guid that Create gave it.
            Guid small = values.GetByArticleID(120001).Single().Guid;

            Assert.Equal("small", values.GetOne(small).PropertyValue);
            // Update can point a value at a different definition Guid as well as change its text.
            Assert.True(values.Update(small, weight, "light"));
            var moved = new DBArticlePropertyValue().GetOne(small);
            Assert.Equal("light", moved.PropertyValue);
            Assert.Equal(weight, moved.PropertyGuid);
            Assert.True(values.Delete(small));
            Assert.Null(new DBArticlePropertyValue().GetOne(small));

            values.DeleteByModule(1201);
            Assert.Empty(new DBArticlePropertyValue().GetAll(1201));
        }
    }
}
