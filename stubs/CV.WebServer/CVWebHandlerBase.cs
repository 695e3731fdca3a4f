// Stand-in for the web server's handler base, its service registry and its auth database context.
// The context reads the two label tables from data/EntityFieldLabels.xml and
// data/EntityTypeLabels.xml instead of the auth database.
using System;
using System.Collections.Generic;
using System.IO;
using CV.WebServer.Services;
using TMMsgMsg;
using XmlManagedMsg;

namespace CV.WebServer.Handlers
{
    public class CVWebHandlerBase
    {
        private static readonly Dictionary<Type, object> services = new Dictionary<Type, object>
        {
            { typeof(ICVAuthDbContext), new CVAuthDbContext() }
        };

        protected T GetService<T>()
        {
            return (T)services[typeof(T)];
        }
    }
}

namespace CV.WebServer.Services
{
    public interface ICVAuthDbContext
    {
        /// <summary>Entity field name (name) to label message id (id1).</summary>
        EntityListResp GetEntityNameMessageIdMapping();

        /// <summary>Entity type (id1) to label message id (id2).</summary>
        EntityListResp GetEntityTypeMessageIdMapping();
    }

    public class CVAuthDbContext : ICVAuthDbContext
    {
        public EntityListResp GetEntityNameMessageIdMapping()
        {
            return ReadTable("EntityFieldLabels.xml");
        }

        public EntityListResp GetEntityTypeMessageIdMapping()
        {
            return ReadTable("EntityTypeLabels.xml");
        }

        private static EntityListResp ReadTable(string fileName)
        {
            string path = Path.Combine(Path.GetDirectoryName(typeof(CVAuthDbContext).Assembly.Location), "data", fileName);
            return (EntityListResp)XMLDecoder.ReadXml(File.ReadAllText(path), null);
        }
    }
}
