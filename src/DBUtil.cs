/*
 * Resolves the ICVAuthDbContext service from the handler base on each call and returns its
 * entity-name or entity-type to message-id mapping unchanged.
 */
using CV.WebServer.Handlers;
using CV.WebServer.Services;
using ManagedLogging;

namespace CvXmlDiffMgr
{
    internal class DBUtil : CVWebHandlerBase
    {
        public TMMsgMsg.EntityListResp GetEntityNameMessageIdMapping()
        {
            ICVAuthDbContext service = GetService<ICVAuthDbContext>();
            return service.GetEntityNameMessageIdMapping();            
        }
        public TMMsgMsg.EntityListResp GetEntityTypeMessageIdMapping()
        {
            ICVAuthDbContext service = GetService<ICVAuthDbContext>();
            return service.GetEntityTypeMessageIdMapping();
        }
    }
}
