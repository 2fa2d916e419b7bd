/*
 * Orders items that form a singly linked chain, where each item's ProximaId names the id of the
 * item after it and the last item has none. Playlists and media are projected to IdProximaDTO
 * pairs, validated, ordered and mapped back to the original objects by id. Validation rejects more
 * than one tail, an id targeted by two items and more than one unreferenced head, each as a
 * ValidationException. The ordering methods write Ordem, counted from 1, onto the IdProximaDTO
 * instances they receive.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Calvetro.Club.Domain.Helpers;

namespace Calvetro.Club.Domain.DTO;

public class IdProximaDTO : CalvetroDTO
{
    public int Id { get; set; }
    public int? Ordem { get; set; }
    public int? ProximaId { get; set; }

    /// <summary>
    /// Id.Value throws when a playlist has no id; Ordem is set on the projected pairs, not on the
    /// returned playlists, and each id maps back to the first playlist carrying it.
    /// </summary>
    public List<PlaylistDTO> OrdenacaoEncadeada(IEnumerable<PlaylistDTO> listaDesordenada)
    {
        var listaOrdenacaoId = listaDesordenada.Select(x => new IdProximaDTO { Id = x.Id.Value, ProximaId = x.ProximaId }).ToList();
        listaOrdenacaoId = OrdenacaoEncadeada(listaOrdenacaoId);

        List<PlaylistDTO> listaOrdenada = new List<PlaylistDTO>();
        listaOrdenacaoId.ForEach(x => listaOrdenada.Add(listaDesordenada.Where(l => l.Id == x.Id).FirstOrDefault()));
        return listaOrdenada;
    }

    public List<MidiaDTO> OrdenacaoEncadeada(IEnumerable<MidiaDTO> listaDesordenada)
    {
        var listaOrdenacaoId = listaDesordenada.Select(x => new IdProximaDTO { Id = x.Id.Value, ProximaId = x.ProximaId }).ToList();
        // Media go through OrdenacaoEncadeadaAlternativa, which validates the chain but keeps the
        // received order rather than following ProximaId.
        listaOrdenacaoId = OrdenacaoEncadeadaAlternativa(listaOrdenacaoId);

        List<MidiaDTO> listaOrdenada = new List<MidiaDTO>();
        listaOrdenacaoId.ForEach(x => listaOrdenada.Add(listaDesordenada.Where(l => l.Id == x.Id).FirstOrDefault()));
        return listaOrdenada;
    }

    /// <summary>
    /// A null ProximaId marks the tail, so two or more nulls fail; a list with no null passes this
    /// check.
    /// </summary>
    void ValidateElementoSemProximo(IEnumerable<IdProximaDTO> listaDesordenada)
    {
        if (listaDesordenada.Count(x => x.ProximaId == null) > 1)
            throw new System.ComponentModel.DataAnnotations.ValidationException("Mais de um elemento sem próximo.");
    }

    /// <summary>
    /// IdsComDoisDirecionamentos holds ids that more than one item points to; IdsSemDirecionamentos
    /// holds ids nobody points to, and only the head may be one, e.g. ids 4 and 7 both unreferenced
    /// fail with both listed.
    /// </summary>
    void ValidateAgrupamentos(int[] IdsComDoisDirecionamentos, int[] IdsSemDirecionamentos)
    {
        if (ArrayHelper.PossuiConteudo(IdsComDoisDirecionamentos))
            throw new System.ComponentModel.DataAnnotations.ValidationException($"Elementos {string.Join(", ", IdsComDoisDirecionamentos)} recebem mais de um apontamento.");
        if (IdsSemDirecionamentos.Count() > 1)
            throw new System.ComponentModel.DataAnnotations.ValidationException($"Elementos {string.Join(", ", IdsSemDirecionamentos)} não possuem apontamentos. Só é permitido um elemento.");
    }

    /// <summary>
    /// Builds the chain from the tail backwards: the last slot takes the item with ProximaId null
    /// or 0, then each earlier slot takes the item whose ProximaId equals the id just placed. For
    /// 1→2, 2→3, 3→null the slots fill as 3, 2, 1 with Ordem 3, 2, 1, giving 1, 2, 3. A missing
    /// predecessor raises the cycle ValidationException; an empty input returns an empty list.
    /// </summary>
    public List<IdProximaDTO> OrdenacaoEncadeada(IEnumerable<IdProximaDTO> listaDesordenada)
    {
        try
        {
            //
            //Vamos verificar se tem mais de um elemento sem destino
            //
            ValidateElementoSemProximo(listaDesordenada);

            var listaIdGroupByProximaId = listaDesordenada.GroupBy(x => x.ProximaId).Select(x => new
            {
                ProximaId = x.Key,
                Quantidade = x.Count()
            }).ToList();

            var IdsComDoisDirecionamentos = listaIdGroupByProximaId.Where(x => x.ProximaId != null && x.Quantidade > 1).Select(x => x.ProximaId.Value).ToArray();
            var IdsSemDirecionamentos = listaDesordenada.Where(x => !listaDesordenada.Any(y => y.ProximaId == x.Id)).Select(x => x.Id).ToArray();

            ValidateAgrupamentos(IdsComDoisDirecionamentos, IdsSemDirecionamentos);

            var elementos = listaDesordenada.ToList();

            var listaOrdenada = new IdProximaDTO[elementos.Count];

            int anteriorId = 0;
            var i = elementos.Count - 1;
            while (listaOrdenada.Any(x => x is null) || i == 0)
            {
                if (anteriorId == 0)
                {
                    listaOrdenada[i] = elementos.Where(x => x.ProximaId == null || x.ProximaId == 0).FirstOrDefault() ?? throw new System.ComponentModel.DataAnnotations.ValidationException("Os apontamentos formam um ciclo.");
                    listaOrdenada[i].Ordem = i + 1;
                    anteriorId = listaOrdenada[i].Id;
                    i--;
                }
                else
                {
                    listaOrdenada[i] = elementos.Where(x => x.ProximaId == anteriorId).FirstOrDefault() ?? throw new System.ComponentModel.DataAnnotations.ValidationException("Os apontamentos formam um ciclo.");
                    listaOrdenada[i].Ordem = i + 1;
                    anteriorId = listaOrdenada[i].Id;
                    i--;
                }
            }
            return listaOrdenada.ToList();            
        }
        catch (System.ComponentModel.DataAnnotations.ValidationException)
        {
            throw;
        }
        catch (Exception)
        {
            throw;
        }
    }

    /// <summary>
    /// Runs the same validations, then numbers items 1 to n in the order received without following
    /// ProximaId.
    /// </summary>
    public List<IdProximaDTO> OrdenacaoEncadeadaAlternativa(IEnumerable<IdProximaDTO> listaDesordenada)
    {
        try
        {
            //
            //Vamos verificar se tem mais de um elemento sem destino
            //
            ValidateElementoSemProximo(listaDesordenada);

            var listaIdGroupByProximaId = listaDesordenada.GroupBy(x => x.ProximaId).Select(x => new
            {
                ProximaId = x.Key,
                Quantidade = x.Count()
            }).ToList();

            int[] IdsComDoisDirecionamentos = listaIdGroupByProximaId.Where(x => x.ProximaId != null && x.Quantidade > 1).Select(x => x.ProximaId.Value).ToArray();
            int[] IdsSemDirecionamentos = listaDesordenada.Where(x => !listaDesordenada.Any(y => y.ProximaId == x.Id)).Select(x => x.Id).ToArray();

            ValidateAgrupamentos(IdsComDoisDirecionamentos, IdsSemDirecionamentos);

            var elementos = listaDesordenada.ToList();
            var listaOrdenada = new IdProximaDTO[elementos.Count];
            var i = 0;
            foreach (var item in elementos)
            {
                listaOrdenada[i] = item;
                listaOrdenada[i].Ordem = i + 1;
                i++;
            }

            return listaOrdenada.ToList();
        }
        catch (System.ComponentModel.DataAnnotations.ValidationException)
        {
            throw;
        }
        catch (Exception)
        {
            throw;
        }
    }
}
