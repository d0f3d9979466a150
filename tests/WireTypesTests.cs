/*
 * Tests round-trip the Dragnet service wire types through XmlSerializer to pin down the XML they
 * write and accept. Write and Read each build a fresh serializer with the schema namespace as
 * default. Tests either pair the two or parse Write's output with LINQ to XML to inspect element
 * names and values. The tests cover the auth header, query filter, item update posting, item
 * detail replies with derived attachment types, lookup lists and milestone reports. They also
 * check that unknown xsi:type names and unknown enum names are refused.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using Xunit;

namespace VaultClientNetLib.DragnetService.Tests {

    public class WireTypesTests {

        const string Ns = "http://www.dorlaren.com/schemas/dragnet";
        /// <summary>
        /// Spliced into hand-written root elements so that their xsi:type attributes resolve to the
        /// XML Schema instance namespace.
        /// </summary>
        const string Xsi = "xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance'";

        // Replies carry no root attribute of their own, so the caller names the schema namespace;
        // the auth header passes null and relies on its own XmlRoot.
        static string Write(Type type, object value, string defaultNamespace = Ns) {
            var writer = new StringWriter();
            new XmlSerializer(type, defaultNamespace).Serialize(writer, value);
            return writer.ToString();
        }

        /// <summary>
        /// The default namespace must match the one the XML was written in. A root outside the
        /// expected namespace is rejected, as the auth header test shows.
        /// </summary>
        static T Read<T>(string xml, string defaultNamespace = Ns) {
            return (T)new XmlSerializer(typeof(T), defaultNamespace).Deserialize(new StringReader(xml));
        }

        [Fact]
        public void AuthHeaderGoesOutInSchemaNamespaceAndIsReadOnlyFromIt() {
            // Null default namespace, yet the root still lands in Ns, so the namespace comes from
            // the type's own root mapping.
            var root = XElement.Parse(Write(typeof(DragnetAuth), new DragnetAuth { Token = "t-42" }, null));
            Assert.Equal(XName.Get("DragnetAuth", Ns), root.Name);
            Assert.Equal("t-42", (string)root.Element(XName.Get("Token", Ns)));

            Assert.Equal("s3cret", Read<DragnetAuth>($"<DragnetAuth xmlns='{Ns}'><Token>s3cret</Token></DragnetAuth>", null).Token);
            // Without xmlns the root is DragnetAuth in no namespace, which does not match the
            // expected root, so Deserialize throws InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => Read<DragnetAuth>("<DragnetAuth><Token>s3cret</Token></DragnetAuth>", null));
        }

        [Fact]
        public void QueryFilterRoundTripsValuesAndSortOrder() {
            var filter = new MantisItemQueryFilter {
                Keywords = "crash on save",
                Projects = new[] { 3, 1 },
                Statuses = new[] { 7 },
                ItemAccessType = AccessType.Private,
                Sorts = new[] {
                    new MantisItemQuerySort { Column = "Priority", SortAscending = false },
                    new MantisItemQuerySort { Column = "ID", SortAscending = true },
                },
            };
            var back = Read<MantisItemQueryFilter>(Write(typeof(MantisItemQueryFilter), filter));

            Assert.Equal("crash on save", back.Keywords);
            // Arrays come back in written order, 3 before 1, with no sorting applied.
            Assert.Equal(new[] { 3, 1 }, back.Projects);
            Assert.Equal(new[] { 7 }, back.Statuses);
            Assert.Equal(AccessType.Private, back.ItemAccessType);
            // Sort entries keep their sequence: Priority descending first, then ID ascending.
            Assert.Equal(new[] { "Priority", "ID" }, Array.ConvertAll(back.Sorts, s => s.Column));
            Assert.Equal(new[] { false, true }, Array.ConvertAll(back.Sorts, s => s.SortAscending));
        }

        [Fact]
        public void QueryFilterLeavesOutNullArraysAndSendsUnsetValueFields() {
            // Only Types is set, to an empty array. Every other array stays null and every value
            // field keeps its default.
            var root = XElement.Parse(Write(typeof(MantisItemQueryFilter), new MantisItemQueryFilter { Types = new int[0] }));

            // A null array writes no element at all.
            Assert.Null(root.Element(XName.Get("Statuses", Ns)));
            // An empty array writes a childless element, so absent and empty stay distinguishable
            // on the wire.
            Assert.True(root.Element(XName.Get("Types", Ns)).IsEmpty);
            // An unset DateFrom is still sent as DateTime.MinValue. Unspecified mode reads it back
            // without any time zone shift.
            Assert.Equal(DateTime.MinValue, XmlConvert.ToDateTime((string)root.Element(XName.Get("DateFrom", Ns)), XmlDateTimeSerializationMode.Unspecified));
            // The enum's default value goes out by its name, Undefined.
            Assert.Equal("Undefined", (string)root.Element(XName.Get("ItemAccessType", Ns)));
        }

        [Fact]
        public void ItemUpdateTravelsAsItemPostWithCommentAndAttachmentEdits() {
            var item = new MantisItem {
                ID = 12,
                ChangeComment = new MantisItemComment {
                    Content = "attached the log",
                    AddedAttachments = new[] { new MantisItemAttachmentFullDetail { FileName = "log.txt", FileLength = 4096 } },
                },
                DeletedAttachments = new[] { new MantisItemAttachment { AttID = 5 } },
            };
            // The MantisItem is written through the ItemPost serializer, so the root records its
            // runtime type in xsi:type.
            var xml = Write(typeof(ItemPost), item);
            Assert.Equal("MantisItem", (string)XElement.Parse(xml).Attribute(XName.Get("type", "http://www.w3.org/2001/XMLSchema-instance")));

            // Reading through ItemPost yields a MantisItem again because the root carries xsi:type
            // MantisItem.
            var back = Assert.IsType<MantisItem>(Read<ItemPost>(xml));
            Assert.Equal(12, back.ID);
            Assert.Equal("attached the log", back.ChangeComment.Content);
            var added = Assert.Single(back.ChangeComment.AddedAttachments);
            Assert.Equal("log.txt", added.FileName);
            Assert.Equal(4096, added.FileLength);
            Assert.Equal(5, Assert.Single(back.DeletedAttachments).AttID);
        }

        [Fact]
        public void ItemDetailReplyKeepsEachAttachmentsTypeAndChangeSetPathsAndAuditRowsRead() {
            // The serializer expects MantisItemExpanded, while the root's xsi:type selects
            // MantisItemFullDetail.
            var reply = Read<MantisItemExpanded>(
                $"<MantisItemExpanded xmlns='{Ns}' {Xsi} xsi:type='MantisItemFullDetail'>" +
                "<ID>9</ID><Subject>Crash on save</Subject><Status>Open</Status>" +
                "<Attachments><MantisItemAttachment><FileName>plain.png</FileName></MantisItemAttachment>" +
                "<MantisItemAttachment xsi:type='MantisItemAttachmentFullDetail'><FileName>full.zip</FileName><FileLength>77</FileLength></MantisItemAttachment></Attachments>" +
                "<Comments><MantisItemComment><Content>fixed</Content><VaultChangeSet><TxID>31</TxID><VaultChangeSetItems>" +
                "<VaultChangeSetItem><FullPath>$/app/Save.cs</FullPath></VaultChangeSetItem>" +
                "<VaultChangeSetItem><FullPath>$/app/Io.cs</FullPath></VaultChangeSetItem>" +
                "</VaultChangeSetItems></VaultChangeSet></MantisItemComment></Comments></MantisItemExpanded>");

            var item = Assert.IsType<MantisItemFullDetail>(reply);
            Assert.Equal(9, item.ID);
            Assert.Equal("Crash on save", item.Subject);
            Assert.Equal("Open", item.Status);
            // The first attachment has no xsi:type and stays the base type. The second names
            // MantisItemAttachmentFullDetail and keeps FileLength 77.
            Assert.IsType<MantisItemAttachment>(item.Attachments[0]);
            Assert.Equal("plain.png", item.Attachments[0].FileName);
            Assert.Equal(77, Assert.IsType<MantisItemAttachmentFullDetail>(item.Attachments[1]).FileLength);
            var changeSet = Assert.Single(item.Comments).VaultChangeSet;
            Assert.Equal(31, changeSet.TxID);
            // Change-set items are read in document order.
            Assert.Equal(new[] { "$/app/Save.cs", "$/app/Io.cs" }, Array.ConvertAll(changeSet.VaultChangeSetItems, i => i.FullPath));

            // Audit rows deserialize standalone, each with its own root element.
            var row = Read<AuditTrail>($"<AuditTrail xmlns='{Ns}'><FieldName>Status</FieldName><OldValue>Open</OldValue><NewValue>Closed</NewValue></AuditTrail>");
            Assert.Equal("Status", row.FieldName);
            Assert.Equal("Open", row.OldValue);
            Assert.Equal("Closed", row.NewValue);
        }

        [Fact]
        public void LookupListsReadGroupsMembersAndStatusByNameAndRefuseUnknownNames() {
            // The ID element sits after PublicGroups in this reply, and the assertions below still
            // read it as 4.
            var project = Read<MantisProject>(
                $"<MantisProject xmlns='{Ns}'><Name>Tools</Name><PublicGroups><MantisGroup><Name>Devs</Name><Status>System</Status>" +
                "<Members><MantisUser><Login>ann</Login></MantisUser><MantisUser><Login>bob</Login></MantisUser></Members>" +
                "</MantisGroup></PublicGroups><ID>4</ID></MantisProject>");

            Assert.Equal(4, project.ID);
            var group = Assert.Single(project.PublicGroups);
            // Status text maps to DbStatus by member name: System becomes DbStatus.System.
            Assert.Equal(DbStatus.System, group.Status);
            Assert.Equal(new[] { "ann", "bob" }, Array.ConvertAll(group.Members, m => m.Login));

            Assert.Equal(DbStatus.System, Read<MantisItemType>($"<MantisItemType xmlns='{Ns}'><Label>Bug</Label><Status>System</Status></MantisItemType>").Status);
            Assert.Equal(DbStatus.User, Read<MantisStatus>($"<MantisStatus xmlns='{Ns}'><Label>Open</Label><Status>User</Status></MantisStatus>").Status);

            // Archived is not a DbStatus member name, so reading fails with
            // InvalidOperationException instead of falling back to a default.
            Assert.Throws<InvalidOperationException>(() => Read<MantisStatus>($"<MantisStatus xmlns='{Ns}'><Status>Archived</Status></MantisStatus>"));
        }

        [Fact]
        public void MilestoneReportsReadLargeHourTotalsAndKeepEveryRow() {
            // 5000000000 is above int's maximum of 2147483647, so this value only round-trips
            // because HoursRemaining holds a 64-bit value.
            Assert.Equal(5000000000L, Read<MilestoneAaG>($"<MilestoneAaG xmlns='{Ns}'><OpenItems>3</OpenItems><HoursRemaining>5000000000</HoursRemaining></MilestoneAaG>").HoursRemaining);

            var summary = Read<MilestoneSummary>(
                $"<MilestoneSummary xmlns='{Ns}'><Milestone>1.0</Milestone><SummaryRows>" +
                "<SummaryItem><Label>Open</Label><Count>4</Count></SummaryItem><SummaryItem><Label>Closed</Label></SummaryItem>" +
                "</SummaryRows></MilestoneSummary>");
            Assert.Equal("1.0", summary.Milestone);
            // The second SummaryItem has no Count, yet it still yields a row, making 2 in total.
            Assert.Equal(2, summary.SummaryRows.Length);
        }

        [Fact]
        public void ReplyNamingATypeNoIncludeListsIsRefused() {
            // MantisItemDraft is not a type this serializer knows for MantisItemExpanded, so the
            // xsi:type makes Deserialize throw InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() =>
                Read<MantisItemExpanded>($"<MantisItemExpanded xmlns='{Ns}' {Xsi} xsi:type='MantisItemDraft'><ID>1</ID></MantisItemExpanded>"));
        }
    }
}
