/*
 * Builds Revit selection filters from types, an ElementFilter, delegates, element ids, a document
 * or a face direction, and combines them with any, all and not. Each public factory wraps its
 * arguments in a private class. Element-only filters accept every reference, and reference-only
 * filters accept every element. Composite filters keep their children in a list and ask them in
 * order. Their AllowsSelection flag chooses between stopping at the first deciding child and
 * calling every child.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Dialogs
{
    public static partial class SelectionFilters
    {
        #region ByClass

        /// <summary>
        /// Uses IsInstanceOfType, so instances of subclasses of T also pass, not only exact
        /// matches.
        /// </summary>
        public static IElementSelectionFilter FilterByGenericType<T>() => new TypeFilter( typeof(T) );

        /// <summary>
        /// The sequence is enumerated once, when the filter is built, and copied into the filter's
        /// own list. Later changes to the source collection have no effect on the filter.
        /// </summary>
        public static IElementSelectionFilter FilterByTypes(IEnumerable<Type> types)
       =>
            new TypeFilter( types );

        /// <summary>
        /// The first type is a separate parameter, so the list always has at least one entry. The
        /// params array may be empty.
        /// </summary>
        public static IElementSelectionFilter FilterByTypes(Type type, params Type[] types)
       =>
            new TypeFilter(
              type,
              types
            );

        #endregion

        #region ByFilter

        /// <summary>
        /// Selection filter that is defined from ElementFilter.
        /// </summary>
        /// <param name="filter">An ElementFilter instance.</param>
        public static IElementSelectionFilter FilterByElementFilter(ElementFilter filter)
       =>
            new ElementFilterAdapter( filter );

        /// <summary>
        /// Only the element test is custom. The reference test is DefaultReferencePredicate, which
        /// accepts every reference.
        /// </summary>
        public static IElementSelectionFilter FilterByPredicate(Func<Element, bool> predicate)
       =>
            new DelegateSelectionFilter(
              predicate,
              DelegateSelectionFilter.DefaultReferencePredicate
            );

        /// <summary>
        /// The Predicate is adapted to a Func through its Invoke method. The reference lambda
        /// accepts everything, like DefaultReferencePredicate.
        /// </summary>
        public static IElementSelectionFilter FilterByPredicateDelegate(Predicate<Element> predicate)
       =>
            new DelegateSelectionFilter(
              predicate.Invoke,
              ( reference, position ) => true
            );

        #endregion

        #region ByElementId

        /// <summary>
        /// Selection filter returns true, if the element has the same id as the input
        /// </summary>
        /// <param name="id">first id</param>
        /// <param name="ids">additional ids</param>
        public static IElementSelectionFilter FilterByElementIds(ElementId id, params ElementId[] ids)
       =>
            new ElementIdFilter(
              id,
              ids
            );

        /// <summary>
        /// Selection filter returns true, if the input is found in the given collection of ids.
        /// </summary>
        /// <param name="ids">IEnumerable collection of Ids.</param>
        public static IElementSelectionFilter FilterByElementIds(IEnumerable<ElementId> ids)
       =>
            new ElementIdFilter( ids );

        #endregion

        #region ByReferenceDirection

        /// <summary>
        /// Only the reference test is custom. Elements pass through DefaultElementPredicate, which
        /// accepts every element.
        /// </summary>
        public static IReferenceSelectionFilter FilterByPredicate(Func<Reference, XYZ, bool> predicate)
       => new DelegateSelectionFilter( DelegateSelectionFilter.DefaultElementPredicate, predicate );

        /// <summary>
        /// A reference passes only when doc.GetElement returns a non-null element for it. The
        /// document is held in a DocumentHolder whose method serves as the predicate.
        /// </summary>
        public static IReferenceSelectionFilter FilterByDocument(Document doc)
       =>
            FilterByPredicate(new Func<Reference, XYZ, bool>( new DocumentHolder { document = doc }.AcceptReference ));

        /// <summary>
        /// Both predicates are stored as given. Neither falls back to a default.
        /// </summary>
        public static ISelectionFilter FilterByElementAndReference(Func<Element, bool> elementPredicate, Func<Reference, XYZ, bool> referencePredicate)
       =>
            new DelegateSelectionFilter(
              elementPredicate,
              referencePredicate
            );

        /// <summary>
        /// Selection filter returns true, if the face normal at the reference is found to be along the input vector (with a tolerance)
        /// </summary>
        /// <param name="doc">The associated Document instance which contains the references to be selected.</param>
        /// <param name="v">Direction to be compared with the face normal.</param>
        /// <param name="opposite">If true, the filter also returns true if the normal is in the opposite direction to the given vector.</param>
        public static IReferenceSelectionFilter FilterByFaceNormal(Document doc,
      XYZ v, bool opposite = false)
        {
            // Normalizing lets v have any length. For example, v = (0,0,5) becomes (0,0,1) before
            // the comparison.
            XYZ normal = v.Normalize();
            // Computed once, outside the lambda, so each call only compares vectors.
            XYZ oppositeNormal = -1d * normal;

            return
              FilterByPredicate(new Func<Reference, XYZ, bool>( ( reference, position ) =>
              {
                  // The cast yields null for geometry that is not a Face, such as an edge, and
                  // that reference is then rejected.
                  Face face = doc.GetElement( reference ).GetGeometryObjectFromReference( reference ) as Face;
                  if (face == null)
                      return false;

                  // The normal is sampled only at parameter UV.Zero. On a planar face it is the
                  // same everywhere, but on a curved face the result depends on that one point.
                  XYZ faceNormal = face.ComputeNormal( UV.Zero );
                  bool matches = faceNormal.IsAlmostEqualTo( normal );
                  // With v = (0,0,1) and opposite set, both a top face with normal (0,0,1) and a
                  // bottom face with normal (0,0,-1) pass.
                  if (opposite)
                      matches |= faceNormal.IsAlmostEqualTo( oppositeNormal );
                  return matches;
              } ));
        }

        #endregion

        #region combined

        /// <summary>
        /// This two-filter form is the only Any factory that passes allowsSelection through. The
        /// list and sequence forms start with it false.
        /// </summary>
        public static IEnabledSelectionFilter AnyOfFilters(ISelectionFilter first,
      ISelectionFilter second, bool allowsSelection = false)
        =>
            new AnyFilter(
              first,
              second,
              allowsSelection
            );

        /// <summary>
        /// The params array may be empty, leaving only first in the list.
        /// </summary>
        public static IEnabledSelectionFilter AnyOfFilterList(ISelectionFilter first,
      params ISelectionFilter[] filters)
        =>
            new AnyFilter(
              first,
              filters
            );

        public static IEnabledSelectionFilter AnyOfFilterSequence(IEnumerable<ISelectionFilter> filters)
        => new AnyFilter( filters );

        /// <summary>
        /// This is the only All factory that takes allowsSelection. The others start with it false.
        /// </summary>
        public static IEnabledSelectionFilter AllOfFilters(ISelectionFilter first,
      ISelectionFilter second, bool allowsSelection = false)
        => 
      new AllFilter( first,
        second,
              allowsSelection
            );

        public static IEnabledSelectionFilter AllOfFilterList(ISelectionFilter first,
      params ISelectionFilter[] filters)
        =>
            new AllFilter(
              first,
              filters
            );

        public static IEnabledSelectionFilter AllOfFilterSequence(IEnumerable<ISelectionFilter> filters)
        =>
            new AllFilter( filters );

        /// <summary>
        /// Returns a plain ISelectionFilter, so the result has no AllowsSelection flag.
        /// </summary>
        public static ISelectionFilter InvertFilter(ISelectionFilter filter) => 
      new InvertedFilter( filter );

        /// <summary>
        /// Extension form of AnyOfFilterList, with the receiver as the first child.
        /// </summary>
        public static IEnabledSelectionFilter AnyWith(
            this ISelectionFilter filter,
            params ISelectionFilter[] filters
        ) => new AnyFilter(
              filter,
              filters
            );

        /// <summary>
        /// Extension form of AllOfFilterList, with the receiver as the first child.
        /// </summary>
        public static IEnabledSelectionFilter AllWith(
            this ISelectionFilter filter,
            params ISelectionFilter[] filters
        ) =>
            new AllFilter(
              filter,
              filters
            );

        /// <summary>
        /// Extension form of InvertFilter.
        /// </summary>
        public static ISelectionFilter Not(
            this ISelectionFilter filter
        ) => new InvertedFilter( filter );

        #endregion

        /// <summary>
        /// Base for filters that decide only on the element. AllowReference returns true for every
        /// reference, so only AllowElement is overridden.
        /// </summary>
        private abstract class ElementFilterBase : IElementSelectionFilter, ISelectionFilter, IReferenceSelectionFilter
        {
            public abstract bool AllowElement(Element elem);

            public bool AllowReference(Reference reference, XYZ position) => true;
        }

        private class TypeFilter : ElementFilterBase
        {
            private readonly List<Type> types = new List<Type>();

            public TypeFilter(Type type)
            {
                types.Add( type );
            }

            public TypeFilter(IEnumerable<Type> types)
            {
                this.types.AddRange( types );
            }

            public TypeFilter(Type type, params Type[] types) : this( type )
            {
                this.types.AddRange( types );
            }

            /// <summary>
            /// An element passes if it is an instance of any listed type. An empty list rejects
            /// every element.
            /// </summary>
            public override bool AllowElement(Element element) =>
                types.Any( t => t.IsInstanceOfType( element ) );
        }

        private class ElementFilterAdapter : ElementFilterBase
        {
            private readonly ElementFilter filter;

            public ElementFilterAdapter(ElementFilter filter)
            {
                this.filter = filter;
            }

            public override bool AllowElement(Element element) => filter.PassesFilter( element );
        }

        private class ElementIdFilter : ElementFilterBase
        {
            /// <summary>
            /// Duplicate ids do no harm. An empty list rejects every element.
            /// </summary>
            private readonly List<ElementId> ids = new List<ElementId>();

            public ElementIdFilter(ElementId id, params ElementId[] ids)
            {
                this.ids.Add( id );
                this.ids.AddRange( ids );
            }

            public ElementIdFilter(IEnumerable<ElementId> ids)
            {
                this.ids.AddRange( ids );
            }

            /// <summary>
            /// Contains relies on ElementId equality, so a different ElementId instance with the
            /// same value still matches.
            /// </summary>
            public override bool AllowElement(Element element) => ids.Contains( element.Id );
        }

        /// <summary>
        /// Implements all three filter interfaces so one instance can serve as either an element or
        /// a reference filter.
        /// </summary>
        private class DelegateSelectionFilter : IElementSelectionFilter, ISelectionFilter, IReferenceSelectionFilter
        {
            private readonly Func<Element, bool> elementPredicate;
            private readonly Func<Reference, XYZ, bool> referencePredicate;

            public DelegateSelectionFilter(Func<Element, bool> elementPredicate, Func<Reference, XYZ, bool> referencePredicate)
            {
                this.elementPredicate = elementPredicate;
                this.referencePredicate = referencePredicate;
            }

            /// <summary>
            /// Accepts every element. It is used when only the reference test is given.
            /// </summary>
            public static Func<Element, bool> DefaultElementPredicate => element => true;

            /// <summary>
            /// Accepts every reference. It is used when only the element test is given.
            /// </summary>
            public static Func<Reference, XYZ, bool> DefaultReferencePredicate => ( reference, position ) => true;

            public bool AllowElement(Element element) => elementPredicate.Invoke( element );

            public bool AllowReference(Reference reference, XYZ position) => referencePredicate.Invoke( reference, position );
        }

        private abstract class CompositeFilterBase : ISelectionFilter, IEnabledSelectionFilter
        {
            /// <summary>
            /// When true, AnyFilter and AllFilter call every child even after the result is known.
            /// When false, they stop early through Any or All. The returned value is the same
            /// either way; only the number of child calls differs.
            /// </summary>
            private bool allowsSelection;

            public abstract bool AllowElement(Element elem);

            public abstract bool AllowReference(Reference reference, XYZ position);

            public bool AllowsSelection
            {
                get => allowsSelection;
                set => allowsSelection = value;
            }

            /// <summary>
            /// Children are kept in insertion order, and that is the order in which they are asked.
            /// </summary>
            protected readonly List<ISelectionFilter> filters = new List<ISelectionFilter>();

            protected CompositeFilterBase(ISelectionFilter first, ISelectionFilter second, bool allowsSelection = false)
            {
                AllowsSelection = allowsSelection;
                filters.Add( first );
                filters.Add( second );
            }

            protected CompositeFilterBase(ISelectionFilter first, params ISelectionFilter[] filters)
            {
                AllowsSelection = false;
                this.filters.Add( first );
                this.filters.AddRange( filters );
            }

            /// <summary>
            /// An empty sequence is allowed. AnyFilter then rejects everything and AllFilter
            /// accepts everything.
            /// </summary>
            protected CompositeFilterBase(IEnumerable<ISelectionFilter> filters)
            {
                AllowsSelection = false;
                this.filters.AddRange( filters );
            }
        }

        private class AnyFilter : CompositeFilterBase
        {
            public AnyFilter(ISelectionFilter first, ISelectionFilter second, bool allowsSelection) : base( first, second, allowsSelection )
            {
            }

            public AnyFilter(ISelectionFilter first, params ISelectionFilter[] filters) : base( first, filters )
            {
            }

            public AnyFilter(IEnumerable<ISelectionFilter> filters) : base( filters )
            {
            }

            /// <summary>
            /// With children [false, true, false] the result is true. If AllowsSelection is false,
            /// Any stops after the second child; if it is true, all three are called.
            /// </summary>
            public override bool AllowElement(Element element)
            {
                bool result = false;
                if (AllowsSelection)
                    filters.ForEach( f => result |= f.AllowElement( element ) );
                else
                    result = filters.Any( f => f.AllowElement( element ) );
                return result;
            }

            public override bool AllowReference(Reference reference, XYZ position)
            {
                // Same rule as AllowElement, applied to references.
                bool anyMatched = false;
                if (AllowsSelection)
                    filters.ForEach( f => anyMatched |= f.AllowReference( reference, position ) );
                else
                    anyMatched = filters.Any( f => f.AllowReference( reference, position ) );
                return anyMatched;
            }
        }

        private class AllFilter : CompositeFilterBase
        {
            public AllFilter(ISelectionFilter first, ISelectionFilter second, bool allowsSelection) : base( first, second, allowsSelection )
            {
            }

            public AllFilter(ISelectionFilter first, params ISelectionFilter[] filters) : base( first, filters )
            {
            }

            public AllFilter(IEnumerable<ISelectionFilter> filters) : base( filters )
            {
            }

            /// <summary>
            /// Starts at true so that an empty list passes. With children [true, false, true], All
            /// stops at the second child, while the AllowsSelection path calls all three and gets
            /// true &amp; false &amp; true = false.
            /// </summary>
            public override bool AllowElement(Element element)
            {
                bool allMatched = true;
                if (AllowsSelection)
                    filters.ForEach( f => allMatched &= f.AllowElement( element ) );
                else
                    allMatched = filters.All( f => f.AllowElement( element ) );
                return allMatched;
            }

            public override bool AllowReference(Reference reference, XYZ position)
            {
                // Same rule as AllowElement, applied to references.
                bool allMatched = true;
                if (AllowsSelection)
                    filters.ForEach( f => allMatched &= f.AllowReference( reference, position ) );
                else
                    allMatched = filters.All( f => f.AllowReference( reference, position ) );
                return allMatched;
            }
        }

        /// <summary>
        /// Negates both tests of the wrapped filter. An element-only filter, which accepts every
        /// reference, therefore rejects every reference once inverted.
        /// </summary>
        private class InvertedFilter : ISelectionFilter
        {
            private readonly ISelectionFilter filter;

            public InvertedFilter(ISelectionFilter filter)
            {
                this.filter = filter;
            }

            public bool AllowElement(Element element) => !filter.AllowElement( element );

            public bool AllowReference(Reference reference, XYZ position) => !filter.AllowReference( reference, position );
        }

        private sealed partial class DocumentHolder
        {
            /// <summary>
            /// Set through an object initializer in FilterByDocument before AcceptReference is
            /// used.
            /// </summary>
            public Document document;

            /// <summary>
            /// Signature matches Func&lt;Reference, XYZ, bool&gt; so the method can be used
            /// directly as a reference predicate. The position argument is not consulted.
            /// </summary>
            public bool AcceptReference(Reference reference, XYZ position) => document.GetElement( reference ) != null;
        }
    }
}
