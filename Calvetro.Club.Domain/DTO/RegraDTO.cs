/*
 * A segmentation rule whose metric parameters arrive as a JSON string in Parametros; Deserizalizar
 * turns them into ParametrosObjeto and must run before that list is read.
 */
using Calvetro.Club.Domain.Classes;
using Calvetro.Club.Domain.Helpers;

namespace Calvetro.Club.Domain.DTO
{
    public class RegraDTO : IdNomeDTO
    {
        public bool? UsuarioEsta { get; set; }
        public string Parametros { get; set; }
        public List<MetricaDTO> ParametrosObjeto { get; set; }

        public List<SegmentacaoEmpresa> ListaSegmentacaoEmpresa { get; set; }
        public List<SegmentacaoRecurso> ListaSegmentacaoRecurso { get; set; }

        public void Deserizalizar()
        {
            ParametrosObjeto = JsonCalvetro.Deserialize<List<MetricaDTO>>(Parametros);
        }
    }
}
