/*
 * Defines the XML-serializable data types for a SOAP web service: an authentication header, an
 * item query filter, item records at several levels of detail, attachments, comments,
 * version-control change sets, milestone summaries and lookup tables. Every type is bound to the
 * same XML namespace through XmlType, so XmlSerializer reads and writes them as elements of that
 * namespace. Data travels in public fields: null references are left out of the XML, while
 * value-type fields are always written, so unset ints go out as 0 and unset dates as
 * DateTime.MinValue. XmlInclude attributes on base classes let fields typed as the base carry
 * derived instances, marked with xsi:type.
 */
namespace VaultClientNetLib.DragnetService {
    using System.Web.Services.Protocols;
    
    
    /// <summary>
    /// As a SoapHeader subclass this is written into the envelope's Header element, not the body,
    /// for calls that declare it; IsNullable=false means the root element is never emitted as
    /// xsi:nil.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.dorlaren.com/schemas/dragnet", IsNullable=false)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorlaren.com/schemas/dragnet")]
    public class DragnetAuth : SoapHeader {
        
        /// <summary>
        /// Whatever string is assigned here is sent as-is; a null Token leaves its element out of
        /// the header.
        /// </summary>
        public string Token;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorlaren.com/schemas/dragnet")]
    public enum AccessType {
        
        /// <summary>
        /// Undefined is the first member and so has value 0, which makes it the value of
        /// ItemAccessType on a newly created filter until one is assigned; members are serialized
        /// by name.
        /// </summary>
        Undefined,
        
        Public,
        
        Private,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorlaren.com/schemas/dragnet")]
    public class MantisItemQueryFilter {
        
        public byte DateItemAreas;
        
        /// <summary>
        /// An int field is always written, so a filter whose RowLimit is never set sends 0.
        /// </summary>
        public int RowLimit;
        
        public bool CaseSensitiveKeywords;
        
        public bool AllInclusiveKeywords;
        
        /// <summary>
        /// Both bounds are value types and are always sent; an unassigned bound goes out as
        /// DateTime.MinValue.
        /// </summary>
        public System.DateTime DateFrom;
        
        public System.DateTime DateTo;
        
        public string Keywords;
        
        public byte KeywordAreas;
        
        /// <summary>
        /// A null array is omitted from the request entirely, while an empty array is written as an
        /// empty element, so the two cases reach the service as different XML.
        /// </summary>
        public int[] Types;
        
        public int[] Statuses;
        
        public int[] Priorities;
        
        public int[] Assignees;
        
        public int[] Resolvers;
        
        public int[] Reporters;
        
        public int[] TimeEstimates;
        
        public int[] Projects;
        
        public int[] Platforms;
        
        public string Version;
        
        public string CustomLabel1;
        
        public string CustomLabel2;
        
        public AccessType ItemAccessType;
        
        public int ProjectLevelFilterID;
        
        public int[] Categories;
        
        public int[] Milestones;
        
        public MantisItemQuerySort[] Sorts;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorlaren.com/schemas/dragnet")]
    public class AuditTrail {
        
        public int ID;
        
        public int UID;
        
        public string UserLogin;
        
        public System.DateTime WhenChanged;
        
        public string FieldName;
        
        public string OldValue;
        
        public string NewValue;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorlaren.com/schemas/dragnet")]
    public class VaultChangeSetItem {
        
        public string FullPath;
        
        public long ID;
        
        public long Version;
        
        public long ObjVerID;
    }
    
    /// <summary>
    /// Groups the path and version entries of one change under RepID and TxID; MantisItemComment
    /// holds one of these in its VaultChangeSet field.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorlaren.com/schemas/dragnet")]
    public class VaultChangeSet {
        
        public int RepID;
        
        public long TxID;
        
        public VaultChangeSetItem[] VaultChangeSetItems;
        
        public int StatusCode;
    }
    
    /// <summary>
    /// This namespace's own abstract class, which hides System.MarshalByRefObject for code inside
    /// the namespace; the XmlInclude registers Stream so data typed as this base can carry a
    /// Stream-derived instance.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Stream))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorlaren.com/schemas/dragnet")]
    public abstract class MarshalByRefObject {
    }
    
    /// <summary>
    /// Distinct from System.IO.Stream, which this file does not import; the only state it carries
    /// over the wire is Position, with no content bytes modeled.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorlaren.com/schemas/dragnet")]
    public abstract class Stream : MarshalByRefObject {
        
        public long Position;
    }
    
    /// <summary>
    /// The XmlInclude lets any MantisItemAttachment field or array, such as
    /// MantisItemFullDetail.Attachments, hold MantisItemAttachmentFullDetail instances, which then
    /// serialize with xsi:type.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorlaren.com/schemas/dragnet")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MantisItemAttachmentFullDetail))]
    public class MantisItemAttachment {
        
        public int MsgID;
        
        public int AttID;
        
        public string FileName;
        
        public string Description;
        
        public int StatusCode;
    }

    /// <summary>
    /// Adds file metadata and the AttStream content field; the AddedAttachments arrays of
    /// MantisItem and MantisItemComment use this type, while their DeletedAttachments arrays use
    /// the base type, whose MsgID, AttID and FileName are all it carries.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.dorlaren.com/schemas/dragnet")]
    public class MantisItemAttachmentFullDetail : MantisItemAttachment {

        public int FileCRC;

        public long FileLength;

        public string ContentType;

        public Stream AttStream;
    }
    
    /// <summary>
    /// Adds a display string for each lookup on top of MantisItemBase; the XmlInclude lets a field
    /// of this type hold a MantisItemFullDetail, which also carries attachments and comments.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorlaren.com/schemas/dragnet")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MantisItemFullDetail))]
    public class MantisItemExpanded : MantisItemBase {
        
        public string Type;
        
        public string Status;
        
        public string Assignee;
        
        public string Resolver;
        
        public string Project;
        
        public string Category;
        
        public string Milestone;
        
        public string Priority;
        
        public string Platform;
        
        /// <summary>
        /// TimeEstimate holds the estimate as text and TimeEstimateHours as a number, matching the
        /// Label and Hours pair of MantisTimeEstimate.
        /// </summary>
        public string TimeEstimate;
        
        public string Reporter;
        
        public System.DateTime MilestoneDate;
        
        public int TimeEstimateHours;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorlaren.com/schemas/dragnet")]
    public class MantisItemFullDetail : MantisItemExpanded {
        
        public MantisItemAttachment[] Attachments;
        
        public MantisItemComment[] Comments;
    }
    
    /// <summary>
    /// Carries three attachment arrays: Attachments of the base type, AddedAttachments of the
    /// full-detail type with file data, and DeletedAttachments of the base type with identifiers
    /// only.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorlaren.com/schemas/dragnet")]
    public class MantisItemComment : ItemPost {
        
        public int UID;
        
        public string UserLogin;

        public System.DateTime Posted;
        
        public MantisItemAttachment[] Attachments;
        
        public MantisItemAttachmentFullDetail[] AddedAttachments;

        public MantisItemAttachment[] DeletedAttachments;
        
        public VaultChangeSet VaultChangeSet;
    }

    /// <summary>
    /// Pairs the base item fields with one ChangeComment and the attachment additions and
    /// deletions, the same add and delete split MantisItemComment uses.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorlaren.com/schemas/dragnet")]
    public class MantisItem : MantisItemBase {
        
        public MantisItemComment ChangeComment;
        
        public MantisItemAttachmentFullDetail[] AddedAttachments;
        
        public MantisItemAttachment[] DeletedAttachments;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorlaren.com/schemas/dragnet")]
    public class MilestoneAaG {
        
        public int MilestoneID;
        
        public string Milestone;
        
        public int OpenItems;
        
        public int UnresolvedItems;
        
        /// <summary>
        /// HoursRemaining is the one long among these counters; every other count is an int.
        /// </summary>
        public long HoursRemaining;
        
        public int NotEstimated;
        
        public int Urgent;
        
        public int UnassignedAssignee;
        
        public int UnassignedResolver;
        
        public int MyOpenItems;
        
        public int MyUnresolvedItems;
    }
    
    /// <summary>
    /// Has no fields, so each entry of MilestoneSummary.SummaryRows serializes as an empty element
    /// carrying nothing but its place in the array.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorlaren.com/schemas/dragnet")]
    public class SummaryItem {
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorlaren.com/schemas/dragnet")]
    public class MilestoneSummary {
        
        public int MilestoneID;
        
        public string Milestone;

        public System.DateTime GoalDate;
        
        public SummaryItem[] SummaryRows;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorlaren.com/schemas/dragnet")]
    public class MantisCustomLabel {
        
        public int ID;
        
        public string Label;
        
        public bool UseWithExternalSubmission;
        
        public bool RequiredField;
    }
    
    /// <summary>
    /// Shared by the time estimate, item type, platform, status, priority and group classes;
    /// Inactive is the first member, value 0, so a new instance's Status field starts as Inactive.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorlaren.com/schemas/dragnet")]
    public enum DbStatus {
        
        Inactive,
        
        System,
        
        User,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorlaren.com/schemas/dragnet")]
    public class MantisTimeEstimate {
        
        public int Hours;
        
        public int ID;
        
        public string Label;
        
        public DbStatus Status;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorlaren.com/schemas/dragnet")]
    public class MantisItemType {
        
        public int ID;
        
        public string Label;
        
        public DbStatus Status;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorlaren.com/schemas/dragnet")]
    public class MantisPlatform {
        
        public int ID;
        
        public string Label;
        
        public DbStatus Status;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorlaren.com/schemas/dragnet")]
    public class MantisStatus {
        
        public int ID;
        
        public string Label;
        
        public DbStatus Status;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorlaren.com/schemas/dragnet")]
    public class MantisPriority {
        
        public int ID;
        
        public string Label;
        
        public DbStatus Status;
    }
    
    /// <summary>
    /// Holds both the ID and the display name for its project, developer and resolver, so a reader
    /// can show names without a further lookup.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorlaren.com/schemas/dragnet")]
    public class MantisCategory {
        
        public int ID;
        
        public string Label;
        
        public int DeveloperID;
        
        public int ResolverID;
        
        public int ProjectID;
        
        public string ProjectName;
        
        public string DeveloperName;
        
        public string ResolverName;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorlaren.com/schemas/dragnet")]
    public class MantisMilestone {
        
        public int ID;
        
        public string Name;
        
        public string Description;
        
        public System.DateTime GoalDate;
        
        public bool Active;
        
        public int ProjectID;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorlaren.com/schemas/dragnet")]
    public class MantisProject {
        
        public string Name;
        
        public string Description;
        
        /// <summary>
        /// Each group here carries its own Members array of MantisUser, so a project nests groups,
        /// which nest users.
        /// </summary>
        public MantisGroup[] PublicGroups;
        
        public bool Active;
        
        public bool AllowPublicItems;
        
        public bool AllowExternalSubmission;
        
        public int ID;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorlaren.com/schemas/dragnet")]
    public class MantisGroup {
        
        public int ID;
        
        public string Name;
        
        public string Description;
        
        public MantisUser[] Members;
        
        public int ProjectID;
        
        public string ProjectName;
        
        public DbStatus Status;
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorlaren.com/schemas/dragnet")]
    public class MantisUser {
        
        public int ID;
        
        public string Login;
        
        public string Name;
        
        public string Email;
        
        public string Password;
        
        public int AuthScheme;
        
        public bool HtmlEmail;
        
        public int DefaultProject;
        
        public bool Active;
        
        /// <summary>
        /// MantisUser.Groups and MantisGroup.Members point at each other; XmlSerializer has no
        /// reference tracking and throws InvalidOperationException on a circular graph, so a user
        /// whose group lists that same user cannot be serialized.
        /// </summary>
        public MantisGroup[] Groups;
    }
}
