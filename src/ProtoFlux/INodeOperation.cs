namespace FenrefenEngine.ProtoFlux
{
    public interface INodeOperation : IWorldElement
    {
        /// <summary>
        /// global:: stops the FenrefenEngine.ProtoFlux namespace from shadowing the outer ProtoFlux
        /// namespace.
        /// </summary>
        global::ProtoFlux.Core.IOperation MappedOperation { get; set; }
    }
}
