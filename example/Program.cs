// The host's part: builds a SetAuditRequest from an old and a new message file (and, if given, the
// audit state built so far) and hands it to CvObjectComparerWrapper.CompareObj.
using System;
using System.IO;
using CvXmlDiffMgr;
using EvExternalCppSharp;
using XmlManagedMsg;

namespace CvXmlDiffMgr.Example
{
    public class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- OLD.xml NEW.xml [AUDIT.xml]");
                return 2;
            }

            SetAuditRequest request = new SetAuditRequest();
            request.operationId = 1;
            request.userId = 1;
            request.oldXml = File.ReadAllText(args[0]);
            request.newXml = File.ReadAllText(args[1]);
            if (args.Length > 2)
                request.auditXml = (GuiAuditState)XMLDecoder.ReadXml(File.ReadAllText(args[2]), null);

            int result = CvObjectComparerWrapper.CompareObj(XMLEncoder.encode(request));
            Console.WriteLine("CompareObj returned {0}", result);
            return 0;
        }
    }
}
