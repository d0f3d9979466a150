/*
 * Plain data classes with public fields that XmlSerializer writes and reads as XML in one shared
 * schema namespace. ItemPost is the root, MantisItemBase extends it, and MantisItemQuerySort
 * stands alone as a column name plus a sort direction.
 */
namespace VaultClientNetLib.DragnetService {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorlaren.com/schemas/dragnet")]
    public class MantisItemQuerySort {
        
        public string Column;
        
        public bool SortAscending;
    }

    /// <summary>
    /// XmlSerializer only handles subclasses it has been told about, so these attributes let any
    /// listed type be written or read where ItemPost is the declared type; the element then carries
    /// an xsi:type marker.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MantisItemExpanded))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MantisItemComment))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorlaren.com/schemas/dragnet")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MantisItemBase))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MantisItemFullDetail))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MantisItem))]
    public class ItemPost {
        
        public int ID;
        
        public int MsgID;
        
        public bool Html;
        
        public string Subject;
        
        public string Content;
    }

    /// <summary>
    /// Inherits the ItemPost fields, so those fields come first in the serialized element, followed
    /// by the fields declared here.
    /// </summary>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MantisItemFullDetail))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MantisItemExpanded))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dorlaren.com/schemas/dragnet")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MantisItem))]
    public class MantisItemBase : ItemPost {
        
        /// <summary>
        /// If an int element is missing from incoming XML, the field keeps its default of 0.
        /// </summary>
        public int TypeID;
        
        public int PlatformID;
        
        public string Description;
        
        public int StatusID;
        
        public int AssigneeID;
        
        public int ResolverID;
        
        public int ProjectID;
        
        public int CategoryID;
        
        public int MilestoneID;
        
        public int PriorityID;
        
        public int TimeEstimateID;
        
        public System.DateTime Created;
        
        public System.DateTime LastModified;
        
        public int ReporterID;
        
        public string Details;
        
        public string Version;
        
        public string Custom1;
        
        public string Custom2;
        
        public int LastModifiedUID;
        
        public string LastModifiedUser;
        
        public System.DateTime LastCommented;
        
        public int LastCommentedUID;
        
        public string LastCommentedUser;
        
        public AccessType ItemAccessType;
    }
}
