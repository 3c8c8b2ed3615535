/*
 * Reads a security configuration held as an XML string: users, groups treated as roles, their user
 * and task lists, and two row-level flags on the Security element. Instance methods run XPath
 * queries against the document loaded in the constructor and return node lists, and static helpers
 * then read attributes from those nodes. The IsValidUserNode and IsValidRoleNode checks should
 * pass before the matching getters run, because the getters read attribute values without null
 * checks. Task helpers rewrite the ID and application of TS tasks whose type is Variable, and
 * GetNewTaskID joins the two into one key.
 */
using System;
using System.Xml;

namespace Sage.ActivitySecurity.Migration.MINOVIO
{
      public class SecXmlReader
      {
            /// <summary>
            /// Attribute names read from User, Group and Task nodes; users and roles share the ID
            /// and Description names.
            /// </summary>
            private static readonly string UserIDAttribute = "ID";
            private static readonly string UserPasswordAttribute = "Password";
            private static readonly string UserDescriptionAttribute = "Description";
            private static readonly string UserPermissionAttribute = "PermissionLevel";

            private static readonly string RoleIDAttribute = "ID";
            private static readonly string RoleDescriptionAttribute = "Description";

            private static readonly string TaskIDAttribute = "TaskID";
            private static readonly string TaskAppAttribute = "Application";
            private static readonly string TaskTypeAttribute = "Type";

            private XmlDocument xmlDoc = new XmlDocument();

            public SecXmlReader(string xmlString)
            {
                  // Clearing the resolver before loading stops external DTDs or entities from
                  // being fetched. LoadXml throws XmlException on malformed text.
                  xmlDoc.XmlResolver = null;
                  xmlDoc.LoadXml(xmlString);
            }

            /// <summary>
            /// Determines whether a user node carries all required attributes
            /// </summary>
            /// <returns>True if the user node is valid</returns>
            public static bool IsValidUserNode(XmlNode userNode)
            {
                  // A user node is valid only when all four attributes exist, although their
                  // values may still be empty.
                  return (userNode.Attributes[UserIDAttribute] != null
                        && userNode.Attributes[UserPasswordAttribute] != null
                        && userNode.Attributes[UserDescriptionAttribute] != null
                        && userNode.Attributes[UserPermissionAttribute] != null);
            }

            public static string GetUserID(XmlNode userNode)
            {
                  string ID = userNode.Attributes[UserIDAttribute].Value;
                  return ID;
            }

            public static string GetUserPassword(XmlNode userNode)
            {
                  string Password = userNode.Attributes[UserPasswordAttribute].Value;
                  return Password;
            }

            public static string GetUserDescription(XmlNode userNode)
            {
                  string Description = userNode.Attributes[UserDescriptionAttribute].Value;
                  return Description;
            }

            public static PermissionLevel GetPermissionLevel(XmlNode userNode)
            {
                  string sPermissionLevel = userNode.Attributes[UserPermissionAttribute].Value;
                  // Convert.ToInt32 throws FormatException for non-numeric text, and the enum cast
                  // keeps any integer without checking it against the named members.
                  int iPermissionLevel = Convert.ToInt32(sPermissionLevel);
               
                  PermissionLevel permissionsLevel = (PermissionLevel)iPermissionLevel;
                  return permissionsLevel;
            }

            public bool GetRLSGloballyEnabled()
            {
                  // Uses the first Security element anywhere in the document, and a missing
                  // element or attribute yields false. Convert.ToBoolean accepts only True or
                  // False, in any letter case, and throws on any other text.
                  XmlNode securityNode = xmlDoc.SelectSingleNode("//Security");
                  if (securityNode != null)
                  {
                        XmlNode RLSGlobal = securityNode.Attributes.GetNamedItem("RLSGlobal");
                        if (RLSGlobal != null)
                        {
                              return Convert.ToBoolean(RLSGlobal.Value);
                        }
                  }
                  return false;
            }

            public bool GetRLSValidBlankIdentifiers()
            {
                  // Follows the same lookup and false defaults as GetRLSGloballyEnabled, but reads
                  // the RLSBlank attribute.
                  XmlNode securityNode = xmlDoc.SelectSingleNode("//Security");
                  if (securityNode != null)
                  {
                        XmlNode RLSBlank = securityNode.Attributes.GetNamedItem("RLSBlank");
                        if (RLSBlank != null)
                        {
                              return Convert.ToBoolean(RLSBlank.Value);
                        }
                  }
                  return false;
            }

            public XmlNodeList GetUserNodes()
            {
                  return xmlDoc.SelectNodes("//Security/Users/User");
            }

            public XmlNodeList GetRoleNodes()
            {
                  return xmlDoc.SelectNodes("//Security/Groups/Group");
            }

            public XmlNodeList GetRoleUsers(string RoleName)
            {
                  // The role name is turned into an XPath literal, so quotes inside it cannot end
                  // the predicate early.
                  return xmlDoc.SelectNodes(String.Format("//Security/Groups/Group[@ID={0}]/Users/User", ToXPathLiteral(RoleName)));
            }

            public XmlNodeList GetRoleTasks(string RoleName)
            {
                  return xmlDoc.SelectNodes(String.Format("//Security/Groups/Group[@ID={0}]/Tasks/Task", ToXPathLiteral(RoleName)));
            }

            public XmlNodeList GetUserTasks(string userName)
            {
                  return xmlDoc.SelectNodes(String.Format("//Security/Users/User[@ID={0}]/Tasks/Task", ToXPathLiteral(userName)));
            }

            /// <summary>
            /// Builds an XPath string literal for any text. Text with no single quote gives 'text',
            /// text with no double quote gives "text", and text with both gives concat pieces; for
            /// example, a'b"c becomes concat('a',"'",'b"c'). Null becomes the empty literal ''.
            /// </summary>
            private static string ToXPathLiteral(string value)
            {
                  if (value == null)
                        return "''";
                  if (value.IndexOf('\'') == -1)
                        return "'" + value + "'";
                  if (value.IndexOf('"') == -1)
                        return "\"" + value + "\"";
                  return "concat('" + value.Replace("'", "',\"'\",'") + "')";
            }

            public static bool IsValidRoleNode(XmlNode userNode)
            {
                  return (userNode.Attributes[RoleIDAttribute] != null
                        && userNode.Attributes[RoleDescriptionAttribute] != null);
            }

            public static string GetRoleID(XmlNode userNode)
            {
                  string ID = userNode.Attributes[RoleIDAttribute].Value;
                  return ID;
            }

            public static string GetRoleDescription(XmlNode userNode)
            {
                  string Description = userNode.Attributes[RoleDescriptionAttribute].Value;
                  return Description;
            }

            /// <summary>
            /// Only the first comma splits the name. For 5000,GLAB the first part is 5000, so the
            /// result is 5000,GLAB.Inq, and a first part of 6000 gains .Report instead. A name
            /// without a comma, or with any other first part, comes back unchanged.
            /// </summary>
            private static string ExtractTaskFromTaskName(string sTaskName)
            {
                  string suffix = "";
                  string[] splitParts;
                  int nCommaIndex = sTaskName.IndexOf(",");
                  if (nCommaIndex == -1)
                  {
                        splitParts = new string[1];
                        splitParts[0] = sTaskName;
                  }
                  else
                  {
                        splitParts = new string[2];
                        splitParts[0] = sTaskName.Substring(0, nCommaIndex);
                        splitParts[1] = sTaskName.Substring(nCommaIndex + 1);
                  }

                  if (splitParts.Length == 2)
                  {
                        if (splitParts[0].Equals("5000"))
                              suffix = ".Inq";
                        if (splitParts[0].Equals("6000"))
                              suffix = ".Report";
                  }
                  return sTaskName + suffix;
            }

            public static string GetTaskID(XmlNode taskNode)
            {
                  // TaskID, Application and Type must all be present, or these reads throw. Any
                  // task other than a TS Variable task returns its TaskID attribute as it is.
                  string application = taskNode.Attributes[TaskAppAttribute].Value;
                  string id = taskNode.Attributes[TaskIDAttribute].Value;
                  string type = SecXmlReader.GetTaskType(taskNode);
                  if (application.Equals("TS") && type.Equals("Variable"))
                  {
                        return ExtractTaskFromTaskName(id);
                  }
                  return taskNode.Attributes[TaskIDAttribute].Value;
            }

            public static string GetNewTaskID(XmlNode taskNode)
            {
                  // For example, a TS Variable task with TaskID 5000,GLAB gives GL plus
                  // 5000,GLAB.Inq, which is GL5000,GLAB.Inq. A task with application AB and TaskID
                  // X gives ABX.
                  return GetTaskApplication(taskNode) + GetTaskID(taskNode);
            }

            private static string ExtractApplicationFromTaskName(string sTaskName)
            {
                  // Unlike ExtractTaskFromTaskName, this splits at every comma, so for 5000,a,b
                  // the application stays TS even though the task ID still gets .Inq. The first
                  // two characters after the comma are taken only when that part is longer than
                  // two characters, so 5000,GL returns TS.
                  string[] splitParts = sTaskName.Split(',');
                  if (splitParts.Length == 2)
                  {
                        if (splitParts[0].Equals("5000") || splitParts[0].Equals("6000"))
                        {
                              if (splitParts[1].Length > 2)
                              {
                                    return splitParts[1].Substring(0, 2);
                              }
                        }
                  }
                  return "TS";
            }

            public static string GetTaskApplication(XmlNode taskNode)
            {
                  string application = taskNode.Attributes[TaskAppAttribute].Value;
                  string id = taskNode.Attributes[TaskIDAttribute].Value;
                  string type = SecXmlReader.GetTaskType(taskNode);
                  // Only TS tasks of type Variable take their application from the task name;
                  // every other task keeps its Application attribute.
                  if (application.Equals("TS") && type.Equals("Variable"))
                  {
                        return ExtractApplicationFromTaskName(id);
                  }
                  return taskNode.Attributes[TaskAppAttribute].Value;
            }

            public static string GetTaskType(XmlNode taskNode)
            {
                  return taskNode.Attributes[TaskTypeAttribute].Value;
            }
      }
}
