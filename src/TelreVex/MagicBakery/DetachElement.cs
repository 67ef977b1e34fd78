/*
 * Pairs an ElementBehaviour with a Matrix position, both set by its only constructor.
 */
using UnityEngine;


namespace TelreVex.MagicBakery
{
    public class DetachElement
    {
        public ElementBehaviour element;
        public Matrix matrix;

        public DetachElement(ElementBehaviour elem, Matrix m)
        {
            element = elem;
            matrix = m;
        }
    }
}
