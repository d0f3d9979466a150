/*
 * Prints an auth header carrying the first argument and a query filter for the second argument's
 * keywords, sorted ascending on ID, as XML. It then deserializes the third argument's file as an
 * item detail reply and prints its attachments, comments and changed paths.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using VaultClientNetLib.DragnetService;

// Does a caller's part: prints the auth header and query that go to the service, then reads an
// item detail reply. Usage: Example.exe TOKEN KEYWORDS REPLY.xml
static class Program {

    const string Ns = "http://www.dorlaren.com/schemas/dragnet";

    static void Main(string[] args) {
        // No default namespace is given here, so the header's element namespace comes from the
        // DragnetAuth type itself. Fewer than three arguments makes the args indexing throw
        // IndexOutOfRangeException.
        new XmlSerializer(typeof(DragnetAuth)).Serialize(Console.Out, new DragnetAuth { Token = args[0] });
        Console.WriteLine();
        var filter = new MantisItemQueryFilter {
            Keywords = args[1],
            Sorts = new[] { new MantisItemQuerySort { Column = "ID", SortAscending = true } },
        };
        new XmlSerializer(typeof(MantisItemQueryFilter), Ns).Serialize(Console.Out, filter);
        Console.WriteLine();

        MantisItemFullDetail item;
        // The serializer is built for MantisItemExpanded, so the cast only succeeds when the
        // reply's root names MantisItemFullDetail through xsi:type.
        using (var reply = File.OpenRead(args[2]))
            item = (MantisItemFullDetail)new XmlSerializer(typeof(MantisItemExpanded), Ns).Deserialize(reply);
        Console.WriteLine("Item {0}: {1}", item.ID, item.Subject);
        foreach (var attachment in item.Attachments)
            Console.WriteLine("  attachment {0}: {1}", attachment.GetType().Name, attachment.FileName);
        foreach (var comment in item.Comments) {
            Console.WriteLine("  comment: {0}", comment.Content);
            foreach (var change in comment.VaultChangeSet.VaultChangeSetItems)
                Console.WriteLine("    changed {0}", change.FullPath);
        }
    }
}
