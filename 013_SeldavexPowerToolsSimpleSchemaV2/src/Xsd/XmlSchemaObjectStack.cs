/*
 * A small stack of schema objects whose Peek returns null when empty instead of throwing. Pop
 * still throws on an empty stack, so check IsEmpty first.
 */
using System;
using System.Collections.Generic;
using System.Xml.Schema;

namespace Seldavex.PowerTools.SimpleSchemaV2.Xsd
{
    /// <summary>
    /// Wrapper providing a Peek-first implementation of a stack.
    /// </summary>
    internal class XmlSchemaObjectStack
    {
        public Boolean IsEmpty => _stack.Count == 0;
        readonly Stack<XmlSchemaObject> _stack = new Stack<XmlSchemaObject>();

        public void Push(XmlSchemaObject obj)
        {
            _stack.Push(obj);
        }

        public void Pop()
        {
            _stack.Pop();
        }

        public XmlSchemaObject? Peek()
        {
            return _stack.TryPeek(out var result) ? result : null;
        }
    }
}
