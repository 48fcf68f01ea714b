/*
 * Tags are looked up by name and persisted through a static dbTag. A Tag built from a name copies
 * the stored tag's fields.
 */
using PRIVALIN_Interface;
using PRIVALIN_DataSource;
using System.Collections.Generic;

namespace LanleVik
{
    public static class Tags
    {
        public static dbTag DbTag = new dbTag();

        public static Tag GetTag(string TagName)
        {
            return (Tag)DbTag.GetTag(TagName);
        }

        public static List<Tag> GetTags()
        {
            return DbTag.GetTags().ConvertAll(t => (Tag)t);
        }

        public static int PersistTag(Tag _tag)
        {
            return DbTag.PersistTag(_tag);
        }
    }

    public class Tag : ITag
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public int IdLang { get; set; }

        public Tag()
        {
        }

        public Tag(string TagName)
        {
            // The lookup must return a tag, since its fields are read directly.
            var _tag = Tags.GetTag(TagName);
            this.Id = _tag.Id;
            this.Name = _tag.Name;
            this.IdLang = _tag.IdLang;
        }

        public ITag CreateNew()
        {
            return new Tag();
        }

        public void saveTag()
        {
            // Only a negative Id is persisted, and the returned number becomes the new Id; zero or
            // positive Ids are left as they are.
            if (this.Id < 0)
            {
                this.Id = Tags.PersistTag(this);
            }
        }
    }
}
