/*
 * Names the list editor component type to use, and throws an Exception at construction when that
 * type does not inherit from ListEditor.
 */
using System;
using Elements.Core;

namespace FenrefenEngine
{
    public class CustomListEditorAttribute : Attribute
    {
        public readonly Type ListEditorComponent;

        public CustomListEditorAttribute(Type listEditorComponent)
        {
            if (!listEditorComponent.InheritsFrom(typeof(ListEditor)))
            {
                throw new Exception($"{listEditorComponent} must inherit from {nameof(ListEditor)}!");
            }
            ListEditorComponent = listEditorComponent;
        }
    }
}
