/*
 * Checks a user's profile against a list of allowed profiles, throwing UnauthorizedAccessException
 * on a mismatch.
 */
using Calvetro.Club.Domain.Enum;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Calvetro.Club.Domain.Helpers
{
    public class AcessoHelper
    {
        public static void Validar(IEnumerable<eTipoPerfil> acessos, eTipoPerfil perfilUsuario)
        {
            // A null or empty list imposes no restriction; otherwise the profile must appear in
            // it.
            if (ArrayHelper.PossuiConteudo(acessos) && !acessos.Contains(perfilUsuario))
                throw new UnauthorizedAccessException("Este perfil não possui acesso a este recurso.");
        }
    }
}
