/*
 * Represents a virtual document whose object type is always reported as a virtual document. Delete
 * sends the object service a delete profile built from the caller's strategies. Children are read
 * through the "virtual_document" relationship, either one level deep or fully. RetrieveChildren
 * turns each related target into a flat list of objects, while BuildChildrenDCTMNode builds a node
 * tree recursively. The tree build shares a hashtable keyed by object id so that a subtree already
 * built is reused.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Emc.Documentum.FS.DataModel.Core;
using Emc.Documentum.FS.DataModel.Core.Content;
using Emc.Documentum.FS.DataModel.Core.Profiles;
using Emc.Documentum.FS.Services.Core;

namespace Adobe.FM.Documentum.Connector
{
    /// <summary>
    /// VDM Object description
    /// </summary>
    class DCTMVDMObject : DCTMObject, IDCTMVDMObject
    {
        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="objDCTMRepository"></param>
        /// <param name="objDataObject"></param>
        public DCTMVDMObject(DCTMRepository objDCTMRepository, DataObject objDataObject) : base(objDCTMRepository, objDataObject)
        {
        }
        #endregion

        /// <summary>
        /// Method to get the object type
        /// </summary>
        /// <returns></returns>
        public override DCTM_OBJECT_TYPE GetObjectType()
        {
            return DCTM_OBJECT_TYPE.VIRTUAL_DOCUMENT;
        }

		/// <summary>
		/// Implementation for Delete
		/// </summary>
		/// <param name="dctmDeleteParam"></param>
        /// <exception cref="DCTMException"></exception>
		public override void ExecuteDelete(IDCTMDeleteParam dctmDeleteParam) 
		{
			try
			{
				// This check sits inside the try, but the exception it raises has no inner
				// exception, so the catch rethrows it unchanged.
				if (dctmDeleteParam == null)
				{
					throw new DCTMException(DCTM_ERROR.INVALID_PARAMETERS, "");
				}

				DeleteProfile deleteProfile = new DeleteProfile();
				// For VDM, descendents are deleted only when requested
				deleteProfile.IsDeleteVdm = (dctmDeleteParam.Virtual_Document_Deletion_Strategy == DCTM_VIRTUAL_DOCUMENT_DELETION_STRATEGY.ROOT_AND_ALL_DESCENDENTS);
				// THIS_VERSION_ONLY maps to SPECIFIED_VERSION_ONLY, and every other value deletes
				// all versions.
				deleteProfile.VersionStrategy = (dctmDeleteParam.Version_Deletion_Strategy == DCTM_VERSION_DELETION_STRATEGY.THIS_VERSION_ONLY) ? DeleteVersionStrategy.SPECIFIED_VERSION_ONLY : DeleteVersionStrategy.ALL_VERSIONS;
            
				OperationOptions options = new OperationOptions();
				options.DeleteProfile = deleteProfile;
            
				RepositoryInstance.ObjectService.Delete(new ObjectIdentitySet(DCTMDataObject.Identity), options);
			}
			catch(Exception e)			
			{
				// A failure that wraps an inner exception is rethrown as that inner exception, one
				// level deep.
				throw e.InnerException == null ? e : e.InnerException;
			}
		}

		/// <summary>
		/// Method to get the children of the VDM.
        /// Only the virtual document relationship is walked.
		/// </summary>
		/// <param name="bRetrieveOnlyImmediateChildren"></param>
		/// <returns></returns>
        /// <exception cref="DCTMException"></exception>
		private DataPackage GetChildrenDataPackage(bool bRetrieveOnlyImmediateChildren)
		{
			try
			{
				RelationshipProfile relProfile = new RelationshipProfile();
				// SINGLE returns direct children only, while UNLIMITED nests deeper levels under
				// each target's own Relationships.
				relProfile.DepthFilter = bRetrieveOnlyImmediateChildren ? DepthFilter.SINGLE : DepthFilter.UNLIMITED;
				relProfile.NameFilter = RelationshipNameFilter.SPECIFIED;
				relProfile.RelationName = "virtual_document";
				relProfile.ResultDataMode = ResultDataMode.OBJECT;
				relProfile.TargetRoleFilter = TargetRoleFilter.ANY;
				// Only relationships in which the related object plays the child role are
				// returned.
				relProfile.TargetRole = "child";
            
				OperationOptions operationOptions = new OperationOptions();
				operationOptions.RelationshipProfile = relProfile;            
            
				PropertyProfile propertyProfile = new PropertyProfile();
				propertyProfile.FilterMode = PropertyFilterMode.SPECIFIED_BY_INCLUDE;
				// The full attribute list is requested so that objects built from the relationship
				// targets carry every attribute they need.
				propertyProfile.IncludeProperties = new System.Collections.Generic.List<string>(DCTMConstants.COMPLETE_OBJECT_ATTRIBUTE_LIST);
				operationOptions.PropertyProfile = propertyProfile;
            
				// The first DataObject of the returned package is this document, with its child
				// relationships attached.
				return RepositoryInstance.ObjectService.Get(new ObjectIdentitySet(new ObjectIdentity(new ObjectId(Id), RepositoryInstance.DCTMRepositoryContextInfo.RepositoryName)), operationOptions);
			}
			catch(Exception e)			
			{
				throw e.InnerException == null ? e : e.InnerException;
			}
		}

		/// <summary>
		/// Method to retrieve the children of this object
		/// </summary>
		/// <param name="bRetrieveOnlyImmediateChildren"></param>
		/// <returns></returns>
		public override IDCTMObjects RetrieveChildren(bool bRetrieveOnlyImmediateChildren)
		{
			try
			{
				DataPackage objDataPackage = GetChildrenDataPackage(bRetrieveOnlyImmediateChildren);
            
				ArrayList objDCTMObjectList = new ArrayList();
            
				foreach (Relationship relationship in objDataPackage.DataObjects[0].Relationships) 
				{
					ObjectRelationship objRelationship = (ObjectRelationship) relationship;
					// The list returned for each target is appended in relationship order.
					ArrayList nestedDCTMObjects = BuildNestedDCTMObjects(objRelationship.Target);
					objDCTMObjectList.AddRange(nestedDCTMObjects);
				}
            
				return new DCTMObjects(objDCTMObjectList);
			}
			catch (Exception e)			
			{
				throw e.InnerException == null ? e : e.InnerException;
			}
		}

		/// <summary>
		/// Getter for children datapacakge
		/// </summary>
		protected override DataPackage Children
		{
			get
			{
				// This always fetches the full depth, whatever the caller would want for
				// RetrieveChildren.
				return GetChildrenDataPackage(false);
			}
		}

		/// <summary>
		/// Method to create a nested DCTMObject using server responses
		/// </summary>
		/// <param name="dctmRootNode"></param>
		/// <param name="htObjIdToDCTMNodeWithChildren"></param>
		/// <param name="listChildren"></param>
        /// <exception cref="DCTMException"></exception>
		protected override void BuildChildrenDCTMNode(DCTMNode dctmRootNode, Hashtable htObjIdToDCTMNodeWithChildren, List<Relationship> listChildren) 
		{
			// A node with no child relationships, or whose type is not a Frame document type, is
			// recorded as a leaf without calling the repository.
			if (listChildren.Count < 1 || !RepositoryInstance.IsFrameDocType(dctmRootNode.DCTMObject.Type))
			{
				htObjIdToDCTMNodeWithChildren[dctmRootNode.DCTMObject.Id] = dctmRootNode;
				return;
			}

			DCTMVDRelations dctmRelations = RepositoryInstance.GetVDRealtions(dctmRootNode.DCTMObject.Id);
			Hashtable htChildRootIdToRelativeFilePath = new Hashtable();
			
			foreach (DCTMVDRelation relation in dctmRelations) 
			{
				string strRelativePath = relation.Description;
				// Example: a description of FM_ATTR followed by "ch1.fm" becomes "ch1.fm", while a
				// description without the prefix is kept as it is.
				if (strRelativePath != null && strRelativePath.StartsWith(DCTMConstants.FM_ATTR))
				{
					strRelativePath = strRelativePath.Substring(DCTMConstants.FM_ATTR.Length);
				}
				// The map is keyed by component id and later read by each child's Version_Root_Id.
				// A child with no matching relation gets a null path, and when two relations share
				// a component id the last one wins.
				htChildRootIdToRelativeFilePath[relation.ComponentId] = strRelativePath;
			}
			ArrayList childNodesList = new ArrayList();
			
			foreach (Relationship relationship in listChildren) 
			{
				ObjectRelationship objRelationship = (ObjectRelationship) relationship;
				DCTMNode childNode = new DCTMNode();
				childNode.DCTMObject = RepositoryInstance.BuildDCTMObject(objRelationship.Target);
				childNode.ComponentRelativeFilePath = (string) htChildRootIdToRelativeFilePath[childNode.DCTMObject.Version_Root_Id];
				// If this target was already expanded somewhere else in the tree, its children are
				// reused, so each distinct object is expanded once per table.
				DCTMNode htNode = (DCTMNode) htObjIdToDCTMNodeWithChildren[objRelationship.Target.Identity.GetValueAsString()];

				if (htNode == null)
				{
					// The recursion walks the target's own nested relationships from the
					// full-depth package.
					BuildChildrenDCTMNode(childNode, htObjIdToDCTMNodeWithChildren, objRelationship.Target.Relationships);
				}
				else
				{
					childNode.Children = htNode.Children;
				}
				
				childNodesList.Add(childNode);
			}
			
			dctmRootNode.Children = new DCTMNodes(childNodesList);
			htObjIdToDCTMNodeWithChildren[dctmRootNode.DCTMObject.Id] = dctmRootNode;
        }
    }
}
