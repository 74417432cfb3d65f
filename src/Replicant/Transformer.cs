/*
 * Forms a tree of transforms. Each node keeps a local position, rotation and scale and computes
 * final values from its parent. Run recomputes the node and then each child recursively, so
 * changing a local value through its setter carries the change down the subtree. Position and
 * rotation add the parent's final value component by component, while scale takes only the node's
 * own local value. Only the constructors that take a child array and DefineChildrends set a
 * parent; they also record each child's index.
 */
using System.Numerics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace Replicant
{
    public class Transformer
    {
        public Vector3 ImagePixels;
        /// <summary>
        /// Set by the parent when it adopts this node. Null marks a root.
        /// </summary>
        protected Transformer Parented;
        protected int MyChildIndex;
        public Transformer Parent { get { return Parented; } }
        public int myIndexChildren { get { return MyChildIndex; } }
        protected Transformer[] Childrends;
        public Transformer[] childrendS { get { return Childrends; } }
        /// <summary>
        /// Only Run writes the final values. Children read them from their parent.
        /// </summary>
        protected Vector3 positionerFinal =  new Vector3(0,0,0);
        public Vector3 positionerfinal { get { return positionerFinal; } }
        protected Vector3 positionerLocal = new Vector3(0, 0, 0);
        /// <summary>
        /// Each local setter reruns this node and its subtree, so setting all three in a row
        /// recomputes the subtree three times.
        /// </summary>
        public Vector3 positionerlocal
        {
            get { return positionerLocal; }
            set
            {
                positionerLocal = value;
                Run();
            }
        }
        protected Vector3 RotationerFinal = new Vector3(0, 0, 0);
        public Vector3 Rotationerfinal { get { return RotationerFinal; } }
        protected Vector3 RotationerLocal = new Vector3(0, 0, 0);
        public Vector3 Rotationerlocal
        {
            get { return RotationerLocal; }
            set
            {
                RotationerLocal = value;
                Run();
            }
        }
        protected Vector3 scalerFinal = new Vector3(1, 1, 1);
        public Vector3 scalerfinal { get { return scalerFinal; } }
        protected Vector3 scalerLocal = new Vector3(1, 1, 1);
        public Vector3 scalerlocal
        {
            get { return scalerLocal; }
            set
            {
                scalerLocal = value;
                Run();
            }
        }
        public Transformer()
        {

        }
        public Transformer(Transformer[] MyChildrends)
        {
            Childrends = MyChildrends;

            // Children are linked and run before this node's own values are set, so at first they
            // compute from zero finals. The Run at the end recomputes them from the real values.
            for (int i = 0; i < Childrends.Length; i++)
            {
                Childrends[i].Parented = this;
                Childrends[i].MyChildIndex = i;
                Childrends[i].Run();
            }
            Run();
        }
        public Transformer(Transformer[] MyChildrends, System.Numerics.Vector3 MyPosition)
        {
            Childrends = MyChildrends;


            for (int i = 0; i < Childrends.Length; i++)
            {
                Childrends[i].Parented = this;
                Childrends[i].MyChildIndex = i;
                Childrends[i].Run();
            }
            // Writing the field directly skips the setter's Run; the single Run below covers it.
            positionerLocal = MyPosition;
            Run();
        }
        public Transformer(Transformer[] MyChildrends, System.Numerics.Vector3 MyScalerLocal, System.Numerics.Vector3 MyPositionLocal)
        {
            Childrends = MyChildrends;


            for (int i = 0; i < Childrends.Length; i++)
            {
                Childrends[i].Parented = this;
                Childrends[i].MyChildIndex = i;
                Childrends[i].Run();
            }
            positionerLocal = MyPositionLocal;
            scalerLocal = MyScalerLocal;
            Run();
        }
        public Transformer(Transformer[] MyChildrends, System.Numerics.Vector3 MyScalerLocal, System.Numerics.Vector3 MyPositionLocal, System.Numerics.Vector3 MyRotationerLocal)
        {
            Childrends = MyChildrends;


            for (int i = 0; i < Childrends.Length; i++)
            {
                Childrends[i].Parented = this;
                Childrends[i].MyChildIndex = i;
                Childrends[i].Run();
            }
            positionerLocal = MyPositionLocal;
            scalerLocal = MyScalerLocal;
            RotationerLocal = MyRotationerLocal;
            Run();
        }
        /// <summary>
        /// Builds a node with no children, so Run here only computes its own finals.
        /// </summary>
        public Transformer(System.Numerics.Vector3 MyPositionLocal)
        {

            positionerLocal = MyPositionLocal;
            Run();
        }
        public Transformer(System.Numerics.Vector3 MyScalerLocal, System.Numerics.Vector3 MyPositionLocal)
        {

            positionerLocal = MyPositionLocal;
            scalerLocal = MyScalerLocal;
            Run();
        }
        public Transformer(System.Numerics.Vector3 MyScalerLocal, System.Numerics.Vector3 MyPositionLocal, System.Numerics.Vector3 MyRotationerLocal)
        {

            positionerLocal = MyPositionLocal;
            scalerLocal = MyScalerLocal;
            RotationerLocal = MyRotationerLocal;
            Run();
        }
        /// <summary>
        /// Replaces the child array, adopts each new child, then recomputes the subtree.
        /// </summary>
        public void DefineChildrends(Transformer[] MyChildrends)
        {
            Childrends = MyChildrends;


            for (int i = 0; i < Childrends.Length; i++)
            {
                Childrends[i].Parented = this;
                Childrends[i].MyChildIndex = i;
                Childrends[i].Run();
            }
            Run();
        }


        public void Run()
        {

            if (Parented != null)
            {
                // Scale comes from the local value alone, unlike position and rotation.
                scalerFinal = scalerLocal;
                // A parent final position of (100,0,0) and a local position of (10,5,0) give
                // (110,5,0). Rotation adds the same way.
                positionerFinal = Parented.positionerFinal + positionerLocal;
                RotationerFinal = Parented.RotationerFinal + RotationerLocal;

            }
            // Default Dosent Have a Parent
            else
            {
                scalerFinal = scalerLocal;
                positionerFinal = positionerLocal;
                RotationerFinal = RotationerLocal;

            }

            // The null check covers nodes created without a child array. Recursion is depth-first,
            // so each child reads its parent's final values after the parent has updated them.
            for (int i = 0; Childrends != null && i < Childrends.Length; i++)
            {
                Childrends[i].Run();
            }

        }
    }
}
