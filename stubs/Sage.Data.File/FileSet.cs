// Stand-in for Sage.Data.File.FileSet, IFileSystemNode and Match of the maker's Sage.Data.File library:
// the nodes a scan found, picked out by a match (Match.FileNode: files, not folders).
using System;
using System.Collections.Generic;
using System.IO;

namespace Sage.Data.File
{
    public interface IFileSystemNode
    {
        FileSystemInfo Name { get; }
    }

    internal class FileSystemNode : IFileSystemNode
    {
        public FileSystemNode(FileSystemInfo name)
        {
            Name = name;
        }

        public FileSystemInfo Name { get; private set; }
    }

    public static class Match
    {
        public static readonly Predicate<IFileSystemNode> FileNode = n => n.Name is FileInfo;
    }

    public class FileSet
    {
        private readonly List<IFileSystemNode> m_nodes = new List<IFileSystemNode>();

        public void Add(IFileSystemNode node)
        {
            m_nodes.Add(node);
        }

        public IFileSystemNode[] Match(Predicate<IFileSystemNode> match)
        {
            return m_nodes.FindAll(match).ToArray();
        }
    }
}
